/*
 * Fires onHold once when the pointer stays pressed on this object for longer than holdDuration.
 * Releasing earlier cancels it, and -1 in holdTime marks the not-pressed state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace TORVEVIK.UnityToolkit.UI
{
    public class UIHoldButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public float holdDuration;

        public UnityEvent onHold;

        private float holdTime = -1;

        public void OnPointerDown(PointerEventData eventData)
        {
            // Time.time is scaled, so while timeScale is zero a hold never completes.
            holdTime = Time.time;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            holdTime = -1;
        }

        private void Update()
        {
            if (holdTime >= 0)
            {
                if (Time.time - holdTime > holdDuration)
                {
                    onHold.Invoke();
                    // Reset after firing, so a long press triggers only once until the next press.
                    holdTime = -1;
                }
            }
        }

    }

}
