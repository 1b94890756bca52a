/*
 * Routes ad requests from game code to one provider component, after checking that a provider is
 * assigned and ready. Video and rewarded requests take a callback, and it ends in one of two
 * places: the provider receives it, or this class invokes it with Failed when the provider is
 * missing or not ready. Banner calls carry no callback and only log when they cannot go ahead.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Ads
{
    public class AdsController : MonoBehaviour
    {
        /// <summary>
        /// Assigned in the Inspector with a concrete subclass of the abstract provider. While it is
        /// null, video and rewarded requests fail through their callback and banner calls only log
        /// an error.
        /// </summary>
        [SerializeField]
        public IAdsProvider provider;

        public void ShowVideoAd(AdCallback callback)
        {
            Debug.Log("ShowVideoAd");
            if (CheckProvider(callback))
            {
                // When the provider is not ready it is never called, and the caller receives
                // Failed synchronously from this method.
                if (provider.InterstitialReady())
                {
                    provider.ShowInterstitialAd(callback);
                }
                else
                {
                    Debug.Log("Interstitial ad provider not ready");
                    callback.Invoke(AdResult.Failed);
                }
            }
        }

        public void ShowRewardedAd(AdCallback callback)
        {
            Debug.Log("ShowRewardedAd");
            if (CheckProvider(callback))
            {
                if (provider.RewardedReady())
                {
                    provider.ShowRewardedAd(callback);
                }
                else
                {
                    Debug.Log("Rewarded ad provider not ready");
                    callback.Invoke(AdResult.Failed);
                }
            }
        }

        /// <summary>
        /// Null-checked query that logs nothing, unlike the show methods, so it can be polled, for
        /// example to enable a rewarded button.
        /// </summary>
        public bool RewardedVideoReady()
        {
            return provider != null && provider.RewardedReady();
        }

        /// <summary>
        /// Guard for callback-based requests: it reports Failed to the caller itself, so the show
        /// methods need no separate failure path for a missing provider.
        /// </summary>
        private bool CheckProvider(AdCallback callback)
        {
            if (provider == null)
            {
                Debug.LogError("No video provider defined");
                callback.Invoke(AdResult.Failed);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overload without a callback, used by the banner methods; it only logs.
        /// </summary>
        private bool CheckProvider()
        {
            if (provider == null)
            {
                Debug.LogError("No video provider defined");
                return false;
            }
            return true;
        }

        public bool BannerReady()
        {
            return provider != null && provider.BannerReady();
        }

        public void ShowBanner()
        {
            Debug.Log("ShowBanner");
            if (CheckProvider())
            {
                if (provider.BannerReady())
                {
                    provider.ShowBanner();
                }
                else
                {
                    Debug.Log("Banner ad provider not ready");
                }
            }
        }

        public void HideBanner()
        {
            Debug.Log("HideBanner");
            // Unlike ShowBanner, hiding does not check BannerReady first.
            if (CheckProvider())
            {
                provider.HideBanner();
            }
        }

    }

}
