/*
 * Animates a displayed integer toward a target. After the target changes it waits delay seconds,
 * then interpolates from the value shown at that moment to the target over incDuration, optionally
 * setting Increment or Decrement animator triggers. Text goes through an optional format string,
 * which can itself be a localization key. Init sets both the current and target values without
 * animating.
 */
using TORVEVIK.UnityToolkit.Localization;
using UnityEngine;

namespace TORVEVIK.UnityToolkit.UI
{
    public class UIIncrementableCounter : MonoBehaviour
    {

        [SerializeField]
        private float delay;
        [SerializeField]
        private float incDuration = 0.1f;

        [SerializeField]
        Animator animator;
        [SerializeField]
        private TextWrapper text;
        [SerializeField]
        private bool localized;
        [SerializeField, TextArea]
        private string strFormat;

        private long targetValue;
        private long currentValue;
        private float lastTargetChangeTime;
        private long lastTargetChangeValue;

        public void Init(long value)
        {
            SetCurrentValue(value);
            // The target is set as well, so the next SetTargetValue compares against this value;
            // without Init the target starts at 0.
            targetValue = value;
        }

        public void SetTargetValue(long value)
        {
            if (value != targetValue)
            {
                // Triggers are skipped while the animator's own object is inactive. The opposite
                // trigger is reset, so a quick rise followed by a fall shows only the latest
                // direction.
                if (animator != null && animator.gameObject.activeSelf)
                {
                    if (value > targetValue)
                    {
                        animator.ResetTrigger("Decrement");
                        animator.SetTrigger("Increment");
                    }
                    else if (value < targetValue)
                    {
                        animator.ResetTrigger("Increment");
                        animator.SetTrigger("Decrement");
                    }
                }

                targetValue = value;
                lastTargetChangeTime = Time.unscaledTime;
                // Interpolation starts from the value currently shown, so changing the target
                // mid-animation continues from there instead of jumping.
                lastTargetChangeValue = currentValue;
            }
        }

        private void Awake()
        {

        }

        private void Update()
        {
            if (currentValue != targetValue)
            {
                var dTime = Time.unscaledTime - lastTargetChangeTime;
                // Once delay plus incDuration has passed, the exact target is set, which ends the
                // animation on the target value itself.
                if (dTime >= incDuration + delay)
                {
                    SetCurrentValue(targetValue);
                }
                else if (dTime >= delay)
                {
                    // For example, with delay 0.5, incDuration 0.1 and a change from 10 to 20,
                    // dTime 0.55 gives p 0.5, and 15 is shown.
                    var p = (dTime - delay) / incDuration;
                    // Mathf.Lerp works in float, so intermediate steps for very large counts may
                    // be rounded; the final snap sets the exact value.
                    long t = (long)Mathf.Lerp(lastTargetChangeValue, targetValue, p);
                    SetCurrentValue(t);
                }
            }
        }

        private void SetCurrentValue(long value)
        {
            currentValue = value;
            string t;
            // strFormat uses string.Format placeholders; for example, {0} coins turns 42 into 42
            // coins. When localized is set, the format is first looked up as a key.
            if (!string.IsNullOrEmpty(strFormat))
            {
                var format = localized ? LocalizationManager.Instance.Localize(strFormat) : strFormat;
                t = string.Format(format, value);
            }
            else
            {
                t = value.ToString();
            }
            if (text != null)
                text.text = t;
        }
    }

}
