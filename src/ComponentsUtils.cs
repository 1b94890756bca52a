using UnityEngine;

namespace TORVEVIK.UnityToolkit
{
    public static class ComponentsUtils
    {
        /// <summary>
        /// The owner's component of type T; logs an error naming the type and the object when there
        /// is none.
        /// </summary>
        public static T GetRequiredComponent<T>(Component owner) where T : Component
        {
            var component = owner.GetComponent<T>();
            if (component == null)
            {
                Debug.LogError("Missing required component " + typeof(T).Name + " on " + owner.name);
            }
            return component;
        }
    }

}
