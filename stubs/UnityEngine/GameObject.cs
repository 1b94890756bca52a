// Stand-in for the Unity engine, which these machines lack (see README.md): GameObject, with its
// components, hierarchy and activation, which sends Awake and OnEnable as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform => (Transform)components[0];

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(required.requiredType.IsInstanceOfType))
                {
                    AddComponent(required.requiredType);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform transform)
            {
                // A UI object's RectTransform takes the place of its plain Transform.
                transform.localPosition = this.transform.localPosition;
                components[0] = transform;
            }
            else
            {
                components.Add(component);
            }
            FillSerializedFields(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Enable();
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(children.SelectMany(child => child.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != wasActive)
            {
                Propagate(value);
            }
        }

        void Propagate(bool active)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                if (active)
                {
                    behaviour.Enable();
                }
                else
                {
                    // Disable sends no OnDisable message here; it only marks the behaviour
                    // inactive and stops its coroutines. Unity calls OnDisable on each behaviour
                    // whose object leaves the active hierarchy.
                    behaviour.Disable();
                }
            }
            foreach (var child in children.ToArray())
            {
                if (child.activeSelf)
                {
                    child.Propagate(active);
                }
            }
        }
    }
}
