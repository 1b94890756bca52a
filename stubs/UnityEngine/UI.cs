// Stand-in for the Unity engine, which these machines lack (see README.md): the UI graphics, with
// the mesh that the canvas asks of them through Host.BuildMesh.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        /// <summary>
        /// Hit where the point falls in the unit quad that OnPopulateMesh draws: with no canvas,
        /// points are not mapped from the screen.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) => sp.x >= 0 && sp.x <= 1 && sp.y >= 0 && sp.y <= 1;

        /// <summary>
        /// Draws the rect as a quad.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            vh.AddVert(new Vector3(0, 0, 0));
            vh.AddVert(new Vector3(0, 1, 0));
            vh.AddVert(new Vector3(1, 1, 0));
            vh.AddVert(new Vector3(1, 0, 0));
        }

        internal int BuildMesh()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            return vh.currentVertCount;
        }
    }

    public class VertexHelper
    {
        readonly List<Vector3> vertices = new List<Vector3>();

        public int currentVertCount => vertices.Count;

        public void Clear() => vertices.Clear();

        public void AddVert(Vector3 position) => vertices.Add(position);
    }

    public class Image : Graphic
    {
        float fill = 1;

        /// <summary>
        /// Clamped to 0..1, as Unity's is.
        /// </summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }
}
