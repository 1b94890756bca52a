/*
 * Animates a levelled fill gauge. The value runs from 0 to 1 within a level. Reaching a higher
 * target level first fills to 1, wraps to 0 and raises the level, one level per pass, until the
 * levels match, and then the value moves to the target. The value drives a RectTransform's
 * anchorMax on the chosen axes and/or an Image fill. Level changes can either animate at
 * levelincSpeed or happen instantly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TORVEVIK.UnityToolkit.UI
{
    public class UIIncrementableGauge : MonoBehaviour
    {
        [SerializeField]
        private RectTransform gaugeRect;
        [SerializeField]
        private Image gaugeImage;
        /// <summary>
        /// x and y choose which anchorMax axes follow the value; both can be set.
        /// </summary>
        [SerializeField]
        private bool x;
        [SerializeField]
        private bool y;

        [SerializeField]
        private float incSpeed = 1;
        [SerializeField]
        private float decSpeed = 1;
        [SerializeField]
        private float levelincSpeed = 1;
        /// <summary>
        /// Scales the Image fill; for example, 0.75 makes a full gauge fill three quarters of the
        /// image.
        /// </summary>
        [SerializeField]
        private float imageMaxFillRatio = 1;

        [SerializeField]
        private bool smoothLevelUp;
        [SerializeField]
        private bool smoothLevelDown;

        public float CurrentValue { get; private set; }
        private int currentLevel;

        private int targetLevel;
        private float targetValue;

        private void Awake()
        {
            currentLevel = 0;
            CurrentValue = 0;
            targetValue = 0;
            SetRawValue(0);
        }

        public void SetTargetValue(float value, int level)
        {
            if (value != targetValue || level != targetLevel)
            {
                // The comparison uses the raw value but the stored value is clamped, so 1.5 is
                // kept as 1. The level is not clamped.
                targetValue = Mathf.Clamp01(value);
                targetLevel = level;
            }
        }

        /// <summary>
        /// Jumps to the given state without animation, so that Update does not animate through
        /// levels to reach it.
        /// </summary>
        public void QuickResetToLevel(int level, float value = 0)
        {
            currentLevel = level;
            targetValue = value;
            targetLevel = level;
            SetRawValue(targetValue);
        }

        private bool IncValueToTarget(float target, float speed)
        {
            // Mathf.Sign returns 1 for zero, so a call at the target steps up once, clamps back to
            // the target and reports finished.
            float sign = Mathf.Sign(target - CurrentValue);
            bool finished = false;

            // Speed is in value units per second of scaled time; for example, speed 2 at 60 fps
            // advances about 0.033 per frame, so going from 0 to 1 takes half a second.
            float newValue = CurrentValue + sign * Time.deltaTime * speed;
            if (sign == 1)
            {
                if (newValue >= target)
                {
                    newValue = target;
                    finished = true;
                }
            }
            else if (sign == -1)
            {
                if (newValue <= target)
                {
                    newValue = target;
                    finished = true;
                }
            }

            SetRawValue(newValue);

            return finished;
        }

        /// <summary>
        /// target is the edge to reach before the level changes, and afterValue is where the next
        /// level starts: 1 then 0 when going up, 0 then 1 when going down.
        /// </summary>
        private void LevelTransition(bool smooth, int deltaLevel, float target, float afterValue)
        {
            if (smooth)
            {
                if (IncValueToTarget(target, levelincSpeed))
                {
                    currentLevel += deltaLevel;
                    SetRawValue(afterValue);
                }
            }
            else
            {
                currentLevel += deltaLevel;
                // The instant path lands directly on targetValue rather than on afterValue; if
                // more levels remain, the next frame steps again from there.
                SetRawValue(targetValue);
            }
        }

        private void Update()
        {
            // Within one level only the value animates, with separate speeds for increases and
            // decreases.
            if (targetLevel == currentLevel)
            {
                if (targetValue > CurrentValue)
                {
                    IncValueToTarget(targetValue, incSpeed);
                }
                else if (targetValue <= CurrentValue)
                {
                    IncValueToTarget(targetValue, decSpeed);
                }
            }
            else if (targetLevel != currentLevel)
            {
                // Only one level changes per transition. For example, going smoothly from level 1
                // at 0.4 to level 3 at 0.2: fill to 1, wrap to 0 at level 2, fill to 1, wrap to 0
                // at level 3, then rise to 0.2.
                float sign = Mathf.Sign(targetLevel - currentLevel);
                if (sign == 1)
                {
                    LevelTransition(smoothLevelUp, 1, 1, 0);
                }
                else if (sign == -1)
                {
                    LevelTransition(smoothLevelDown, -1, 0, 1);
                }
            }
        }


        private void SetRawValue(float value)
        {
            CurrentValue = value;
            // CurrentValue keeps the unclamped value; only what is displayed is clamped.
            float clampValue = Mathf.Clamp01(CurrentValue);
            if (gaugeRect)
            {
                var anchorMax = gaugeRect.anchorMax;
                if (x)
                {
                    anchorMax.x = clampValue;
                }
                if (y)
                {
                    anchorMax.y = clampValue;
                }

                gaugeRect.anchorMax = anchorMax;
            }
            if (gaugeImage)
            {
                gaugeImage.fillAmount = imageMaxFillRatio * clampValue;
            }
        }
    }

}
