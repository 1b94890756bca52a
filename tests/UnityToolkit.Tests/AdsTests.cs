/*
 * Tests of AdsController over FakeAdsProvider and UnityMonetV3AdsProvider. Each test builds its ad
 * objects and activates root to wake them. It then advances the clock with Host.Frame where timing
 * matters and checks the AdResult values the callbacks collect in results, along with the ad
 * objects' active state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORVEVIK.UnityToolkit.Ads;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TORVEVIK.UnityToolkit.Tests
{
    public class AdsTests : SceneTest
    {
        /// <summary>
        /// Collects every AdResult passed to the callbacks, in the order they arrive, so one assert
        /// checks both the count and the kinds.
        /// </summary>
        readonly List<AdResult> results = new List<AdResult>();
        Image gauge;
        GameObject finishButton;

        /// <summary>
        /// The ad object is deactivated before UIFakeVideoAd is added, so the component is not
        /// woken until Host.Set has filled its fields. The object stays hidden until an ad is
        /// shown. The gauge and finishButton fields keep the parts of the last ad built.
        /// </summary>
        UIFakeVideoAd AddAd(string name, float duration, bool canSkip)
        {
            var obj = Add(name);
            obj.SetActive(false);
            var ad = obj.AddComponent<UIFakeVideoAd>();
            gauge = Add("gauge", obj).AddComponent<Image>();
            finishButton = Add("finish", obj);
            Host.Set(ad, "duration", duration);
            Host.Set(ad, "canSkip", canSkip);
            Host.Set(ad, "gaugeImage", gauge);
            Host.Set(ad, "finishButton", finishButton);
            return ad;
        }

        /// <summary>
        /// Passing null for either ad leaves the provider with no ad of that kind.
        /// </summary>
        AdsController AddFakeAds(UIFakeVideoAd interstitial, UIFakeVideoAd rewarded)
        {
            var provider = Add("fake ads").AddComponent<FakeAdsProvider>();
            Host.Set(provider, "fakeVideoAdObj", interstitial);
            Host.Set(provider, "fakeRewardedVideoAdObj", rewarded);
            return AddAds(provider);
        }

        static AdsController AddAds(IAdsProvider provider)
        {
            var controller = provider.gameObject.AddComponent<AdsController>();
            controller.provider = provider;
            return controller;
        }

        /// <summary>
        /// With a duration of 2 and frames of 1 second, one frame fills the gauge to 0.5 (1 of 2
        /// seconds) and the second shows the finish button. No result is reported until Finish is
        /// called.
        /// </summary>
        [Fact]
        public void InterstitialRunsForItsDurationThenFinishes()
        {
            var ad = AddAd("interstitial", 2, false);
            var ads = AddFakeAds(ad, null);
            root.SetActive(true);

            ads.ShowVideoAd(results.Add);
            Assert.True(ad.gameObject.activeSelf);
            Host.Frame(1);
            Assert.Equal(0.5f, gauge.fillAmount);
            Assert.False(finishButton.activeSelf);
            Host.Frame(1);
            Assert.True(finishButton.activeSelf);
            Assert.Empty(results);

            ad.Finish();
            Assert.Equal(new[] { AdResult.Finished }, results);
            Assert.False(ad.gameObject.activeSelf);
        }

        /// <summary>
        /// While canSkip is false, Skip reports nothing and the ad stays open. Once it is set to
        /// true, Skip reports Skipped once and closes the ad.
        /// </summary>
        [Fact]
        public void RewardedAdIsSkippedOnlyWhenSkippingIsAllowed()
        {
            var ad = AddAd("rewarded", 5, false);
            var ads = AddFakeAds(null, ad);
            root.SetActive(true);

            Assert.True(ads.RewardedVideoReady());
            ads.ShowRewardedAd(results.Add);
            Host.Frame(1);
            ad.Skip();
            Assert.Empty(results);
            Assert.True(ad.gameObject.activeSelf);

            Host.Set(ad, "canSkip", true);
            ad.Skip();
            Assert.Equal(new[] { AdResult.Skipped }, results);
            Assert.False(ad.gameObject.activeSelf);
        }

        [Fact]
        public void AdsFailAtOnceWithoutAReadyProvider()
        {
            // The stub's Debug.LogError writes to Console.Error, so redirecting it lets the test
            // read the logged message.
            var errors = new StringWriter();
            Console.SetError(errors);
            var none = Add("no provider").AddComponent<AdsController>();
            var empty = AddFakeAds(null, null);
            var monet = AddAds(Add("monet").AddComponent<UnityMonetV3AdsProvider>());
            root.SetActive(true);

            // Covers three setups: a controller with no provider, a fake provider with no ads, and
            // the Monet provider. Each gives Failed to both calls, 3 × 2 = 6 results. No frame
            // runs, so the results must arrive within the calls themselves.
            foreach (var ads in new[] { none, empty, monet })
            {
                Assert.False(ads.RewardedVideoReady());
                ads.ShowVideoAd(results.Add);
                ads.ShowRewardedAd(results.Add);
            }

            Assert.Equal(Enumerable.Repeat(AdResult.Failed, 6), results);
            Assert.Contains("No video provider defined", errors.ToString());
        }

        [Fact]
        public void NoBannerIsReadyWithTheseProviders()
        {
            var log = new StringWriter();
            // The stub's Debug.Log writes to Console.Out, so the provider's message is read from
            // this writer.
            Console.SetOut(log);
            var fake = AddFakeAds(null, null);
            var monet = AddAds(Add("monet").AddComponent<UnityMonetV3AdsProvider>());
            root.SetActive(true);

            foreach (var ads in new[] { fake, monet })
            {
                Assert.False(ads.BannerReady());
                ads.ShowBanner();
                ads.HideBanner();
            }

            Assert.Contains("Banner ad provider not ready", log.ToString());
        }
    }
}
