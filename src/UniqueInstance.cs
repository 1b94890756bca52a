using UnityEngine;

namespace TORVEVIK.UnityToolkit
{
    /// <summary>
    /// MonoBehaviour reachable through the static Instance once its object has awoken.
    /// </summary>
    public abstract class UniqueInstance<T> : MonoBehaviour where T : UniqueInstance<T>
    {
        public static T Instance { get; private set; }

        private void Awake()
        {
            Instance = (T)this;
            AwakeInstance();
        }

        protected virtual void AwakeInstance()
        {
        }
    }

}
