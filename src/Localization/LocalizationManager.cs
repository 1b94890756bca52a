/*
 * Manager reached through its static Instance that holds the current locale. On awake it can pick
 * a locale from the system language. SetLanguage searches the configured list, falls back to the
 * list's first entry, then raises OnLangChanged so that listeners such as LocalizedText re-read
 * their strings. Localize passes lookups to LocalizationUtils with the current locale.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Localization
{
    public class LocalizationManager : UniqueInstance<LocalizationManager>
    {
        public LocaleDef CurrentLocale { get; private set; }

        public LocalesList localesList;

        public bool autoSetLang;

        public UnityEngine.Events.UnityEvent OnLangChanged;

        private bool showDebug;

        protected override void AwakeInstance()
        {
            if(autoSetLang)
            {
                SetLanguage(Application.systemLanguage);
            }
        }

        public void SetLanguage(SystemLanguage lang)
        {
            // Cleared first so the search below can detect that nothing matched. If the list is
            // empty it stays null, and Localize then returns the no-locale marker.
            CurrentLocale = null;

            if(localesList.locales.Count > 0)
            {
                // Unknown is treated as a request for the device language.
                var wantedLang = lang == SystemLanguage.Unknown ? Application.systemLanguage : lang;

                foreach (var locale in localesList.locales)
                {
                    if (locale.language == wantedLang)
                    {
                        CurrentLocale = locale;
                        // When several locales share a language, the first match wins.
                        break;
                    }
                }

                if(CurrentLocale == null)
                {
                    CurrentLocale = localesList.locales[0];
                    // For example, requesting German when only English and French are listed
                    // selects English, the entry at index 0.
                    Debug.Log("No specific locale found for language" + wantedLang + ". Using default : " + CurrentLocale.language);
                }

                // Raised only when a locale was set; the empty-list branch leaves CurrentLocale
                // null and notifies no one.
                OnLangChanged.Invoke();
            }
            else
            {
                Debug.LogError("No locale defined");
            }
        }

        /// <summary>
        /// Bypasses the list, so the locale passed in need not be in localesList.
        /// </summary>
        public void TestLocale(LocaleDef locale)
        {
            CurrentLocale = locale;
            OnLangChanged.Invoke();
        }

        public string Localize(string key)
        {
            return LocalizationUtils.Localize(CurrentLocale, key);
        }

        /// <summary>
        /// Uses immediate-mode GUILayout, so it must be called from an OnGUI context. Clicking a
        /// code re-runs SetLanguage with that locale's language, which selects an earlier entry
        /// instead if one shares the language.
        /// </summary>
        public void DrawDebug()
        {
            GUIStyle normal = new GUIStyle();

            GUILayout.BeginHorizontal("Box");

            GUILayout.Label("Lang :");

            foreach (var locale in localesList.locales)
            {
                normal.normal.textColor = locale == CurrentLocale ? Color.green : Color.white;
                if (GUILayout.Button(locale.languageCode, normal))
                {
                    SetLanguage(locale.language);
                }
            }

            GUILayout.EndHorizontal();
        }
    }

}
