/*
 * Panel that simulates a video ad. Show activates it and records the start time. Update fills a
 * gauge over the configured duration and reveals the finish button once the gauge is full. Finish
 * or Skip reports the result to the stored callback and deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TORVEVIK.UnityToolkit.Ads
{
    public class UIFakeVideoAd : MonoBehaviour
    {

        private AdCallback callback;

        [SerializeField]
        float duration;
        [SerializeField]
        bool canSkip;

        [SerializeField]
        private Image gaugeImage;

        [SerializeField]
        private GameObject finishButton;

        private float startTime;

        public void Awake()
        {

        }

        public void Show(AdCallback callback)
        {
            gameObject.SetActive(true);
            this.callback = callback;
            // Uses unscaled time, so the fake ad keeps progressing even while timeScale is zero.
            startTime = Time.unscaledTime;

            gaugeImage.fillAmount = 0;
        }

        public void Finish()
        {
            if(callback != null)
            {
                callback.Invoke(AdResult.Finished);
            }

            gameObject.SetActive(false);
        }

        /// <summary>
        /// When canSkip is false the call is ignored entirely: no callback is invoked and the panel
        /// stays open.
        /// </summary>
        public void Skip()
        {
            if (!canSkip)
                return;
            if (callback != null)
            {
                callback.Invoke(AdResult.Skipped);
            }

            gameObject.SetActive(false);
        }

        public void Update()
        {
            // Fraction of the duration elapsed since Show; for example, a duration of 4 after 2
            // seconds gives 0.5, and t passes 1 once the duration is over.
            var t = (Time.unscaledTime - startTime) / duration;

            if (gaugeImage)
            {
                gaugeImage.fillAmount = t;
            }

            // The gauge image is null-checked above, but finishButton must be assigned.
            finishButton.SetActive(t >= 1);
        }
    }

}
