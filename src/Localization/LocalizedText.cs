/*
 * Keeps a text component in step with a localization key. It writes the translation on Start,
 * again whenever the manager raises OnLangChanged, and again whenever code changes the key.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Localization
{

    [RequireComponent(typeof(TextWrapper))]
    public class LocalizedText : MonoBehaviour
    {

        public string key;

        public TextWrapper text;

        private void Awake()
        {
            // Overwrites any Inspector assignment with the TextWrapper on this object, which
            // RequireComponent adds.
            text = GetComponent<TextWrapper>();
        }

        // Start is called before the first frame update
        void Start()
        {
            // Applied once directly, because the listener added next only reacts to later language
            // changes.
            ApplyLocalization();
            LocalizationManager.Instance.OnLangChanged.AddListener(ApplyLocalization);
        }

        private void OnDestroy()
        {
            // Unsubscribing here means a destroyed label is no longer called on later language
            // changes.
            LocalizationManager.Instance.OnLangChanged.RemoveListener(ApplyLocalization);
        }

        public void ChangeKey(string key)
        {
            this.key = key;
            ApplyLocalization();
        }

        public void ApplyLocalization()
        {
            // An empty key yields empty text without consulting the manager.
            if(string.IsNullOrEmpty(key))
            {
                SetText(string.Empty);
            }
            else
            {
                SetText(LocalizationManager.Instance.Localize(key));
            }
        }

        private void SetText(string content)
        {
            if (text != null)
            {
                text.text = content;
            }
        }
    }

}
