using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a player sees and touches: the screen as text, and a tap on a button.
/// </summary>
public static class Player
{
    /// <summary>
    /// Every active object under the canvas that holds a component, indented by depth: buttons in
    /// brackets, image colours in parentheses, a see-through group's alpha, texts after a colon.
    /// </summary>
    public static string Show(GameObject canvas)
    {
        var screen = new StringBuilder();
        Show(canvas.transform, 0, screen);
        return screen.ToString();
    }

    private static void Show(Transform obj, int depth, StringBuilder screen)
    {
        foreach (Transform child in obj)
        {
            GameObject go = child.gameObject;
            if (!go.activeSelf)
                continue;
            var image = go.GetComponent<Image>();
            var text = go.GetComponent<Text>();
            if (go.GetComponent<Behaviour>() != null)
            {
                screen.Append(new string(' ', depth * 2));
                screen.Append(go.GetComponent<Button>() != null ? "[" + go.name + "]" : go.name);
                if (image != null)
                    screen.Append(" (" + ColorName(image.color) + ")");
                var group = go.GetComponent<CanvasGroup>();
                if (group != null && group.alpha < 1)
                    screen.Append(string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", group.alpha));
                if (text != null)
                    screen.Append(": " + text.text);
                screen.AppendLine();
            }
            Show(child, depth + 1, screen);
        }
    }

    private static readonly Dictionary<string, Color> ColorNames = new Dictionary<string, Color>
    {
        { "white", Color.white }, { "black", Color.black }, { "grey", SceneBuilder.Grey },
        { "yellow", SceneBuilder.Yellow }, { "green", SceneBuilder.Green }, { "red", SceneBuilder.Red },
    };

    private static string ColorName(Color color)
    {
        foreach (var pair in ColorNames)
        {
            if (pair.Value.Equals(color))
                return pair.Key;
        }
        Color32 c = color;
        return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
    }

    /// <summary>
    /// Taps the first active, enabled button whose path under the canvas ends with path.
    /// </summary>
    public static bool Click(GameObject canvas, string path)
    {
        var button = Buttons(canvas.transform, "").FirstOrDefault(b => b.Key.EndsWith("/" + path)).Value;
        if (button == null)
            return false;
        button.onClick.Invoke();
        return true;
    }

    private static IEnumerable<KeyValuePair<string, Button>> Buttons(Transform obj, string path)
    {
        foreach (Transform child in obj)
        {
            if (!child.gameObject.activeSelf)
                continue;
            string childPath = path + "/" + child.name;
            var button = child.GetComponent<Button>();
            if (button != null && button.enabled)
                yield return new KeyValuePair<string, Button>(childPath, button);
            foreach (var pair in Buttons(child, childPath))
                yield return pair;
        }
    }
}
