using System.Collections.Generic;

namespace TORVEVIK.UnityToolkit
{
    /// <summary>
    /// Dictionary that Unity serializes, for lookup tables kept in assets and components.
    /// </summary>
    [System.Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

}
