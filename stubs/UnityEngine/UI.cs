// A stand-in for the Unity engine's UI and event system: only what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<Vector3> vertices = new List<Vector3>();

        public int currentVertCount => vertices.Count;
        public void Clear() => vertices.Clear();
        public void AddVert(Vector3 position, Color color, Vector2 uv0) => vertices.Add(position);
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        // By default the four corners of the RectTransform's rectangle.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Vector2 h = ((RectTransform)transform).sizeDelta / 2;
            vh.Clear();
            vh.AddVert(new Vector3(-h.x, -h.y, 0), color, new Vector2(0, 0));
            vh.AddVert(new Vector3(-h.x, h.y, 0), color, new Vector2(0, 1));
            vh.AddVert(new Vector3(h.x, h.y, 0), color, new Vector2(1, 1));
            vh.AddVert(new Vector3(h.x, -h.y, 0), color, new Vector2(1, 0));
        }

        // Builds the mesh afresh, as the canvas does before drawing.
        public VertexHelper Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            return vh;
        }
    }

    public class Image : Graphic { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
        public int pointerId;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
