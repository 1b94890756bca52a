using UnityEngine;

namespace TORVEVIK.UnityToolkit.Pooling
{
    public static class PoolsManager
    {
        /// <summary>
        /// Returns the object to its pool: its listeners are told, and it is deactivated, not
        /// destroyed.
        /// </summary>
        public static void ReleaseObject(GameObject obj)
        {
            foreach (var listener in obj.GetComponents<PooledObjectListener>())
            {
                listener.OnRelease();
            }
            obj.SetActive(false);
        }
    }

}
