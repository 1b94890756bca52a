/*
 * Base for menus and popups managed by UIMenusController. Show activates the object, sets a Show
 * animator trigger when the animator has one, raises onShow with the object's name and pushes the
 * menu onto the controller's stack. Hide raises onHide, removes the menu from the stack, and
 * either sets the Hide trigger or deactivates the object at once. SetMenuController must have run
 * before Show or Hide, because both call the controller.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TORVEVIK.UnityToolkit.UI
{

    public class UIMenuBase : MonoBehaviour
    {
        [SerializeField]
        protected Animator animator;
        [SerializeField]
        protected GameObject toEnableOnShow;

        [SerializeField]
        protected bool hideOnBack;

        /// <summary>
        /// Set for each child menu during the controller's Awake.
        /// </summary>
        protected UIMenusController menuController;

        /// <summary>
        /// NonSerialized keeps these events out of the Inspector, so listeners can only be added
        /// from code.
        /// </summary>
        [NonSerialized]
        public UIMenuEvent onShow = new UIMenuEvent();
        [NonSerialized]
        public UIMenuEvent onHide = new UIMenuEvent();
        [NonSerialized]
        public UIMenuInteractionEvent onInteraction = new UIMenuInteractionEvent();

        private void Awake()
        {

        }

        /// <summary>
        /// The string argument is the GameObject name, passed in by Show and Hide.
        /// </summary>
        [Serializable]
        public class UIMenuEvent : UnityEngine.Events.UnityEvent<string>
        {
            public UIMenuEvent()
            {

            }
        }

        /// <summary>
        /// The arguments are the menu name and an interaction id, as raised by OnInteraction.
        /// </summary>
        [Serializable]
        public class UIMenuInteractionEvent : UnityEngine.Events.UnityEvent<string, string>
        {
            public UIMenuInteractionEvent()
            {

            }
        }

        internal void SetMenuController(UIMenusController menuController)
        {
            this.menuController = menuController;
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
            if (toEnableOnShow)
            {
                toEnableOnShow.SetActive(true);
            }

            // The opposite trigger is cleared first, so a pending Hide does not fire after this
            // Show.
            ResetTrigger("Hide");
            var paramId = GetAnimParameter("Show");
            if (paramId != null)
            {
                animator.SetTrigger(paramId.Value);
            }

            // The menu is pushed on every Show, so showing a menu that is already visible adds a
            // second stack entry; PopPopup removes every copy.
            onShow.Invoke(name);

            //push popup
            menuController.PushPopup(this);
        }

        public virtual void Hide()
        {
            onHide.Invoke(name);

            //pop popup
            menuController.PopPopup(this);

            ResetTrigger("Show");
            // When a Hide parameter exists, this method does not deactivate the object; the
            // immediate deactivation happens only without one.
            var paramId = GetAnimParameter("Hide");
            if(paramId != null)
            {
                animator.SetTrigger(paramId.Value);
            }
            else
            {
                //fallback no anim
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// deactivate go (if parent on, deactivate rendering, do not play close anim)
        /// </summary>
        public void DisableNow()
        {
            gameObject.SetActive(false);
        }

        protected void ResetTrigger(string id)
        {
            var paramId = GetAnimParameter(id);
            if (paramId != null)
            {
                animator.ResetTrigger(paramId.Value);
            }
        }

        protected int? GetAnimParameter(string name)
        {
            // Returns null when the animator is missing or its own object is inactive
            // (activeSelf), so triggers are skipped and Hide deactivates the object directly.
            if (animator && animator.gameObject.activeSelf)
            {
                // Linear search on every call; it returns the name hash that SetTrigger and
                // ResetTrigger accept.
                foreach (AnimatorControllerParameter param in animator.parameters)
                {
                    if (param.name == name)
                    {
                        return param.nameHash;
                    }
                }
            }
            return null;
        }

        protected void OnInteraction(string interactionId)
        {
            onInteraction.Invoke(name, interactionId);
        }


        /// <summary>
        /// Returns true when the back press was handled; the controller stops walking its stack at
        /// the first true.
        /// </summary>
        public virtual bool OnBack()
        {
            if (hideOnBack)
            {
                Hide();
                return true;
            }
            return false;
        }
    }

}
