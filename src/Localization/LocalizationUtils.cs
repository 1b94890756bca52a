/*
 * Looks up a key in a locale and returns visible marker strings when the key, the locale or the
 * translation is missing.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Localization
{
    public static class LocalizationUtils
    {

        const string noLocale = "#####";
        const string empty = "";

        public static string Localize(LocaleDef locale, string key)
        {
            // An empty key gives empty text even when there is no locale.
            if(string.IsNullOrEmpty(key))
            {
                return empty;
            }

            if (locale == null)
            {
                return noLocale;
            }

            // A key missing from the table comes back wrapped, for example title becomes #title#,
            // so untranslated keys show on screen.
            if (locale.keys != null && locale.keys.TryGetValue(key, out string value))
            {
                return value;
            }

            return "#" + key + "#";
        }

    }

}
