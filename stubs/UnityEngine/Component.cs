// Stand-in for the Unity engine, which these machines lack (see README.md): Component, Transform,
// RectTransform and Camera.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }

        public void SetParent(Transform parent)
        {
            gameObject.parent?.children.Remove(gameObject);
            gameObject.parent = parent.gameObject;
            parent.gameObject.children.Add(gameObject);
        }
    }

    /// <summary>
    /// Anchors at the centre, so the anchored position is the x and y of the local position.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMax { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Camera : Component
    {
    }
}
