/*
 * Asset listing the available locales; SetLanguage falls back to the first entry when no locale
 * matches the requested language.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Localization
{

    [CreateAssetMenu(menuName = "TORVEVIK/Localization/New locales list", fileName = "locale_list")]
    public class LocalesList : ScriptableObject
    {

        public List<LocaleDef> locales;

    }

}
