// Stand-in for the Unity engine's UI system (not rebuilt): the components the game's scripts set,
// kept as plain values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Color color = Color.black;
        public bool supportRichText;
        public TextAnchor alignment;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class LayoutElement : MonoBehaviour
    {
        public float minHeight;
    }

    /// <summary>
    /// The vertices of a graphic, as the UI system hands them to a mesh effect.
    /// </summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> _vertices = new List<UIVertex>();

        public int currentVertCount { get { return _vertices.Count; } }

        public void AddVert(UIVertex vertex)
        {
            _vertices.Add(vertex);
        }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(_vertices);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = _vertices[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            _vertices[i] = vertex;
        }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        public abstract void ModifyMesh(VertexHelper helper);
    }
}
