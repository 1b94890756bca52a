using TORVEVIK.UnityToolkit.Localization;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, like the engine's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORVEVIK.UnityToolkit.Tests
{
    /// <summary>
    /// Builds a scene as Unity loads one: objects under an inactive root, their fields set, then
    /// the root activated.
    /// </summary>
    public abstract class SceneTest
    {
        protected readonly GameObject root;

        protected SceneTest()
        {
            Host.Reset();
            root = new GameObject("root");
            root.SetActive(false);
        }

        protected GameObject Add(string name, GameObject parent = null)
        {
            var obj = new GameObject(name);
            obj.transform.SetParent((parent ?? root).transform);
            return obj;
        }

        /// <summary>
        /// A manager with an English and a French locale, each with a "title", a "play" and a "coins" key.
        /// </summary>
        protected LocalizationManager AddLocalization(bool autoSetLang = true)
        {
            var manager = Add("localization").AddComponent<LocalizationManager>();
            manager.localesList = ScriptableObject.CreateInstance<LocalesList>();
            manager.localesList.locales.Add(Locale(SystemLanguage.English, "EN", "Hello", "Play", "{0} coins"));
            manager.localesList.locales.Add(Locale(SystemLanguage.French, "FR", "Bonjour", "Jouer", "{0} pièces"));
            manager.autoSetLang = autoSetLang;
            return manager;
        }

        static LocaleDef Locale(SystemLanguage language, string code, string title, string play, string coins)
        {
            var locale = ScriptableObject.CreateInstance<LocaleDef>();
            locale.language = language;
            locale.languageCode = code;
            locale.keys.Add("title", title);
            locale.keys.Add("play", play);
            locale.keys.Add("coins", coins);
            return locale;
        }
    }
}
