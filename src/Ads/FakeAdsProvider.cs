/*
 * Provides ads by showing in-scene UI panels. Each ad kind is ready exactly when its panel
 * reference is assigned, and showing an ad hands the caller's callback to that panel to report the
 * result. Banner members are not overridden, so banners are never ready.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Ads
{
    public class FakeAdsProvider : IAdsProvider
    {
        [SerializeField]
        private UIFakeVideoAd fakeVideoAdObj;
        [SerializeField]
        private UIFakeVideoAd fakeRewardedVideoAdObj;

        public override bool InterstitialReady()
        {
            return fakeVideoAdObj != null;
        }

        public override bool RewardedReady()
        {
            return fakeRewardedVideoAdObj != null;
        }

        public override void ShowRewardedAd(AdCallback callback)
        {
            fakeRewardedVideoAdObj.Show(callback);
        }

        public override void ShowInterstitialAd(AdCallback callback)
        {
            fakeVideoAdObj.Show(callback);
        }

    }

}
