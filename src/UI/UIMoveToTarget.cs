/*
 * Moves a UI element from its anchored position toward a target's local position, with a separate
 * curve for each axis over animDuration. When destroyOnEnd is set, the element is released to the
 * pool at the end. With autoStart, OnEnable starts each move; otherwise StartMove must be called.
 */
using TORVEVIK.UnityToolkit.Pooling;
using System.Collections;
using UnityEngine;

namespace TORVEVIK.UnityToolkit.UI
{
    /// <summary>
    /// Move rectTransform towards the local position of target
    /// </summary>
    public class UIMoveToTarget : MonoBehaviour, PooledObjectListener
    {
        [SerializeField]
        private RectTransform rectTransform;

        [SerializeField]
        private RectTransform target;

        [SerializeField]
        public float initialDelay;

        [SerializeField]
        private float animDuration;

        [SerializeField]
        private AnimationCurve xCurve;
        [SerializeField]
        private AnimationCurve yCurve;

        [SerializeField]
        private bool destroyOnEnd;

        [SerializeField]
        private bool autoStart = true;

        void Start()
        {
            // Overwrites any Inspector reference with the RectTransform found on this object.
            rectTransform = ComponentsUtils.GetRequiredComponent<RectTransform>(this);
        }

        public void StartMove()
        {
            StartCoroutine(MoveAnim());
        }

        IEnumerator MoveAnim()
        {
            // Positions are read only after the end-of-frame wait and initialDelay, so the start
            // point is wherever the element is at that moment.
            yield return new WaitForEndOfFrame();

            yield return new WaitForSeconds(initialDelay);

            var duration = animDuration;

            var initialPos = rectTransform.anchoredPosition;

            // The end point is the target's localPosition, used directly as an anchoredPosition
            // value.
            var finalPos = target.localPosition;
            var delta = (Vector2)finalPos - initialPos;

            var newPos = initialPos;

            // If animDuration is 0 the loop never runs and the element does not move.
            while (duration > 0)
            {
                duration -= Time.deltaTime;

                // For example, animDuration 1 with 0.25 remaining gives t 0.75, and a curve value
                // of 0.9 there puts x 90% of the way. On the last frame t can slightly exceed 1.
                var t = 1 - duration / animDuration;
                var dx = xCurve.Evaluate(t);
                newPos.x = initialPos.x + dx * delta.x;
                var dy = yCurve.Evaluate(t);
                newPos.y = initialPos.y + dy * delta.y;

                rectTransform.anchoredPosition = newPos;

                yield return new WaitForEndOfFrame();
            }

            if(destroyOnEnd)
            {
                // Returns the object to the pool instead of destroying it.
                PoolsManager.ReleaseObject(gameObject);
            }

            yield return null;
        }

        public void OnEnable()
        {
            // Each enable, the first one and each reuse from the pool, starts one move.
            if(autoStart)
                StartMove();
        }

        /// <summary>
        /// Empty pool hooks; the move state lives in the coroutine's locals, which are created
        /// afresh on each start.
        /// </summary>
        public void OnRelease()
        {
        }

        public void OnReset()
        {
        }
    }

}
