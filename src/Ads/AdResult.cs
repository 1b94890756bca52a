namespace TORVEVIK.UnityToolkit.Ads
{
    /// <summary>
    /// How an ad ended, as reported to its AdCallback.
    /// </summary>
    public enum AdResult
    {
        Finished,
        Skipped,
        Failed
    }

    public delegate void AdCallback(AdResult result);

}
