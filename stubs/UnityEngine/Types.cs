// Stand-in for the Unity engine (not rebuilt): values, assets, components and services that the
// game's scripts call. Rendering, physics and animation are not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            // t is not clamped, so moving from 0 to 1 with t = 2 gives 2, unlike Unity's
            // Vector3.Lerp, which clamps t to 0..1.
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1f;
        }

        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Blends each channel; t is clamped to 0..1.
        /// </summary>
        public static Color32 Lerp(Color32 a, Color32 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color32((byte)(a.r + (b.r - a.r) * t), (byte)(a.g + (b.g - a.g) * t),
                (byte)(a.b + (b.b - a.b) * t), (byte)(a.a + (b.a - a.a) * t));
        }

        public static implicit operator Color32(Color c)
        {
            // Channels are not clamped before the byte cast, unlike Unity's conversion, which
            // clamps each channel to 0..1 first.
            return new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255),
                (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255));
        }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public enum TextAnchor
    {
        MiddleLeft, MiddleCenter
    }

    public enum AnimatorUpdateMode
    {
        UnscaledTime
    }

    public class AnimationCurve
    {
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class Renderer : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    /// <summary>
    /// Plays nothing: the clip is printed, as a speaker would make it heard.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "(sound: {0}, volume {1:0.##})", clip.name, volumeScale));
        }
    }

    /// <summary>
    /// Animations are not rebuilt: the controller and parameters are kept and nothing moves.
    /// </summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorUpdateMode updateMode;

        public void SetBool(string name, bool value)
        {
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    /// <summary>
    /// What the physics engine hands to OnCollisionEnter.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 point)
        {
            this.gameObject = gameObject;
            contacts = new[] { new ContactPoint { point = point } };
        }

        public GameObject gameObject { get; private set; }
        public ContactPoint[] contacts { get; private set; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        internal static float time;
    }

    public static class Debug
    {
        /// <summary>
        /// The log goes to standard error, apart from what the screen shows.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Looks under Resources/ beside the program for a file of that name, any extension.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                : null;
            if (file == null)
                return null;
            if (typeof(T) == typeof(TextAsset))
                return (T)(Object)new TextAsset(File.ReadAllText(file));
            if (typeof(T) == typeof(Sprite))
                return (T)(Object)new Sprite { name = Path.GetFileName(path) };
            // Any other asset type gives null even when the file exists, unlike Unity, which loads
            // an asset of any type, and a Sprite here carries only its name.
            return null;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // System.Text.Json with IncludeFields fills public fields and public properties but
            // not private [SerializeField] fields, unlike Unity's JsonUtility, which fills public
            // and [SerializeField] fields and ignores properties.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    /// <summary>
    /// Values kept in a file, as a device keeps them between runs.
    /// </summary>
    public class PlayerPrefs
    {
        private static string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> _values;

        internal static void Open(string path)
        {
            _path = path;
            _values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(_path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_path))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save is called or the application quits.
            File.WriteAllText(_path, JsonSerializer.Serialize(Values));
        }

        private static string Get(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key);
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value = Get(key);
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key) ?? defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
