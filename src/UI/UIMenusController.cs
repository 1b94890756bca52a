/*
 * Owns every UIMenuBase under it, including inactive ones, and tracks shown menus in a stack.
 * Awake links each menu to this controller, shows the default menu and hides the rest. Pressing
 * Escape offers the back action to the shown menus from newest to oldest until one handles it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TORVEVIK.UnityToolkit.UI
{
    public class UIMenusController : MonoBehaviour
    {

        public UIMenuBase[] AllSubMenus { get; private set; }

        public UIMenuBase defaultMenu;

        /// <summary>
        /// Kept in order of Show calls; a menu shown twice appears twice.
        /// </summary>
        List<UIMenuBase> popupStack = new List<UIMenuBase>();

        private void Awake()
        {
            InitSubMenus();

            if(defaultMenu != null)
            {
                // Shown before the others are hidden; HideAllExcept skips it by reference, so it
                // stays on the stack.
                defaultMenu.Show();
                HideAllExcept(defaultMenu);
            }
            else
            {
                // Hide raises onHide on every menu, even one never shown; PopPopup simply finds
                // nothing to remove for menus not on the stack.
                HideAll();
            }
        }

        private void InitSubMenus()
        {
            AllSubMenus = GetComponentsInChildren<UIMenuBase>(true);
            foreach (var submenu in AllSubMenus)
            {
                InitSubMenu(submenu);
            }
        }

        /// <summary>
        /// Overridable hook for per-menu setup.
        /// </summary>
        protected virtual void InitSubMenu(UIMenuBase menu)
        {
            menu.SetMenuController(this);
        }

        public void HideAll()
        {
            foreach (var submenu in AllSubMenus)
            {
                submenu.Hide();
            }
        }

        public void HideAllExcept(UIMenuBase except)
        {
            foreach (var submenu in AllSubMenus)
            {
                if (submenu != except)
                {
                    submenu.Hide();
                }
            }
        }

        public void ShowDebug(bool state)
        {
        }

        public void PushPopup(UIMenuBase popup)
        {
            popupStack.Add(popup);
        }

        public void PopPopup(UIMenuBase popup)
        {
            popupStack.RemoveAll((p) => p == popup);
        }

        public void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Copied because OnBack can call Hide, which removes entries from popupStack while
                // the loop runs.
                var popupStackCopy = new List<UIMenuBase>(popupStack);
                for (int i = popupStackCopy.Count - 1; i >= 0; i--)
                {
                    // Walking from the end reaches the latest shown menu first; a menu whose
                    // hideOnBack is false passes the press to the one below it.
                    if(popupStackCopy[i].OnBack())
                    {
                        break;
                    }
                }
            }
        }
    }

}
