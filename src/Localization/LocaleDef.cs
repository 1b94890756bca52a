/*
 * Asset holding one language's translations: the system language it matches, a code used as the
 * button label in the debug picker, and a string-to-string table that LocalizationUtils reads.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Localization
{
    [CreateAssetMenu(menuName = "TORVEVIK/Localization/New locale def", fileName = "locale_def")]
    public class LocaleDef : ScriptableObject
    {
        public SystemLanguage language;

        public string languageCode;

        [System.Serializable]
        public class KeysDic : SerializableDictionary<string, string> { }

        public KeysDic keys;

        /// <summary>
        /// Editor context action that makes this asset the current locale through the manager's
        /// TestLocale.
        /// </summary>
        [ContextMenu("Test")]
        public void Test()
        {
            LocalizationManager.Instance.TestLocale(this);
        }


    }

}
