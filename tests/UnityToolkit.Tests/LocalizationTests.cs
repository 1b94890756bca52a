/*
 * Checks how LocalizationManager picks a locale, how LocalizedText shows a key's value, what
 * Localize returns when a key or locale is missing, and the Test and debug-row entry points.
 * Host.SystemLanguage plays the device language and Host.Frame runs a frame. langChanges counts
 * OnLangChanged calls.
 */
using System;
using System.IO;
using TORVEVIK.UnityToolkit.Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TORVEVIK.UnityToolkit.Tests
{
    public class LocalizationTests : SceneTest
    {
        int langChanges;

        /// <summary>
        /// The listener is added after the root activates, so a language set during activation is
        /// not counted. Only later calls add to langChanges.
        /// </summary>
        LocalizationManager StartLocalization(bool autoSetLang)
        {
            var manager = AddLocalization(autoSetLang);
            root.SetActive(true);
            manager.OnLangChanged.AddListener(() => langChanges++);
            return manager;
        }

        [Fact]
        public void LocalizedTextShowsItsKeyInTheDeviceLanguage()
        {
            Host.SystemLanguage = SystemLanguage.French;
            var manager = AddLocalization();
            var title = Add("title").AddComponent<LocalizedText>();
            title.key = "title";
            root.SetActive(true);
            var text = title.GetComponent<Text>();

            // With the default autoSetLang, the device language French is shown once one frame has
            // run.
            Host.Frame(0.1f);
            Assert.Equal("Bonjour", text.text);

            // Switching language rewrites the existing text at once, without another frame.
            manager.SetLanguage(SystemLanguage.English);
            Assert.Equal("Hello", text.text);
            title.ChangeKey("play");
            Assert.Equal("Play", text.text);
            // An empty key gives empty text rather than a missing-key mark.
            title.ChangeKey("");
            Assert.Equal("", text.text);
        }

        [Fact]
        public void SetLanguageTakesTheListedTheDeviceOrTheFirstLocale()
        {
            Host.SystemLanguage = SystemLanguage.French;
            var manager = StartLocalization(false);
            // With autoSetLang off, no locale exists until SetLanguage is called.
            Assert.Null(manager.CurrentLocale);

            manager.SetLanguage(SystemLanguage.English);
            Assert.Equal("EN", manager.CurrentLocale.languageCode);
            // Unknown falls back to the device's French. German then gives EN, the first listed
            // locale. Each of the three calls raises the event.
            manager.SetLanguage(SystemLanguage.Unknown);
            Assert.Equal("FR", manager.CurrentLocale.languageCode);
            manager.SetLanguage(SystemLanguage.German);
            Assert.Equal("EN", manager.CurrentLocale.languageCode);
            Assert.Equal(3, langChanges);
        }

        [Fact]
        public void SetLanguageWithNoLocaleLogsAnErrorAndTellsNoOne()
        {
            var errors = new StringWriter();
            // Captures what is written to the error stream so the logged message can be checked.
            Console.SetError(errors);
            var manager = StartLocalization(true);
            manager.localesList.locales.Clear();

            manager.SetLanguage(SystemLanguage.English);

            Assert.Null(manager.CurrentLocale);
            Assert.Equal(0, langChanges);
            Assert.Contains("No locale defined", errors.ToString());
        }

        [Fact]
        public void LocalizeMarksAMissingKeyAndAMissingLocale()
        {
            var manager = StartLocalization(false);
            // "#####" marks a lookup made with no locale. A missing key comes back as "#key#", and
            // an empty key as "".
            Assert.Equal("#####", manager.Localize("title"));

            manager.SetLanguage(SystemLanguage.French);
            Assert.Equal("Bonjour", manager.Localize("title"));
            Assert.Equal("#nope#", manager.Localize("nope"));
            Assert.Equal("", manager.Localize(""));
        }

        [Fact]
        public void LocaleTestAppliesThatLocaleAtOnce()
        {
            var manager = StartLocalization(true);
            // Index 1 is French, the second locale AddLocalization adds.
            var french = manager.localesList.locales[1];

            french.Test();

            Assert.Same(french, manager.CurrentLocale);
            Assert.Equal(1, langChanges);
        }

        [Fact]
        public void DebugRowSetsTheClickedLanguage()
        {
            var manager = StartLocalization(true);
            // Host.Click names the button label that DrawDebug should treat as clicked.
            Host.Click = "FR";

            manager.DrawDebug();

            // The row is drawn in order: a "Lang :" label, then one button per locale code.
            Assert.Equal(new[] { "Lang :", "EN", "FR" }, Host.Drawn);
            Assert.Equal(SystemLanguage.French, manager.CurrentLocale.language);
        }
    }
}
