/*
 * Abstract component base for ad providers, so that AdsController can hold one in a serialized
 * field. Interstitial and rewarded members must be implemented. Banner support is optional and by
 * default is never ready, with show and hide doing nothing.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Ads
{
    public abstract class IAdsProvider : MonoBehaviour
    {
        public abstract bool InterstitialReady();
        public abstract void ShowInterstitialAd(AdCallback callback);

        public abstract bool RewardedReady();
        public abstract void ShowRewardedAd(AdCallback callback);

        public virtual bool BannerReady()
        {
            return false;
        }
        public virtual void ShowBanner()
        {
            
        }

        public virtual void HideBanner()
        {

        }

    }

}
