/*
 * Provider that reports interstitial and rewarded ads as never ready and fails any show request at
 * once through the callback. The placement and game id fields are stored but not read by these
 * methods.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Ads
{
    public class UnityMonetV3AdsProvider : IAdsProvider
    {
        public string rewardedPlacementId = "rewardedVideo";
        public string simplePlacementId = "video";
        public string bannerPlacementId = "banner";

        public string androidGameId = "";
        public string iosGameId = "";

        public override bool InterstitialReady()
        {
            return false;
        }

        public override bool RewardedReady()
        {
            return false;
        }

        public override void ShowInterstitialAd(AdCallback callback)
        {
            // Invoked synchronously, so the caller receives Failed before this method returns.
            callback.Invoke(AdResult.Failed);
        }

        public override void ShowRewardedAd(AdCallback callback)
        {
            callback.Invoke(AdResult.Failed);
        }

    }

}
