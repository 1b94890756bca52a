namespace TORVEVIK.UnityToolkit.Pooling
{
    /// <summary>
    /// Component told when its pooled object is released to its pool and when it is reset.
    /// </summary>
    public interface PooledObjectListener
    {
        void OnRelease();
        void OnReset();
    }

}
