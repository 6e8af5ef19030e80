// Stand-in for the Unity engine's UI (UnityEngine.UI) and its events, with only what the scripts call.
// Nothing is drawn: the host prints the texts, pictures and buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public delegate void UnityAction();

    /// <summary>A list of calls, copied with its object by Instantiate.</summary>
    [Serializable]
    public class UnityEvent
    {
        [SerializeField]
        private List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return transform; } }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class GraphicRaycaster : MonoBehaviour { }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>The vertices of a graphic's mesh.</summary>
    public class VertexHelper
    {
        private readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount { get { return vertices.Count; } }

        public void AddVert(UIVertex vertex) { vertices.Add(vertex); }

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(vertices);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int index) { vertex = vertices[index]; }

        public void SetUIVertex(UIVertex vertex, int index) { vertices[index] = vertex; }
    }

    /// <summary>A component that changes the mesh of its graphic.</summary>
    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() { return gameObject.activeInHierarchy; }

        public abstract void ModifyMesh(VertexHelper vh);
    }
}
