using TORVEVIK.UnityToolkit.Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace TORVEVIK.UnityToolkit.Tests
{
    public class LocalizationTests : SceneTest
    {
        [Fact]
        public void LocalizedTextShowsItsKeyInTheDeviceLanguage()
        {
            Host.SystemLanguage = SystemLanguage.French;
            AddLocalization();
            var title = Add("title").AddComponent<LocalizedText>();
            title.key = "title";
            root.SetActive(true);

            Host.Frame(0.1f);

            Assert.Equal("Bonjour", title.GetComponent<Text>().text);
        }
    }
}
