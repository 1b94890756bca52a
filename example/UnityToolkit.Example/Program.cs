// Plays the host's part: builds one small scene in code as Unity would load it, runs frames through
// the stand-in engine and prints what the screen shows after each step.
using System;
using TORVEVIK.UnityToolkit;
using TORVEVIK.UnityToolkit.Ads;
using TORVEVIK.UnityToolkit.Inventory;
using TORVEVIK.UnityToolkit.Localization;
using TORVEVIK.UnityToolkit.UI;
using UnityEngine;
using UnityEngine.UI;

// The root starts inactive, so components added below it are not sent Awake or OnEnable until
// every field is set. root.SetActive(true) then wakes the whole tree at once, as loading a scene
// would.
var root = new GameObject("UI");
root.SetActive(false);

var localization = Add("Localization", root).AddComponent<LocalizationManager>();
localization.localesList = ScriptableObject.CreateInstance<LocalesList>();
localization.localesList.locales.Add(Locale(SystemLanguage.English, "EN", "Welcome"));
localization.localesList.locales.Add(Locale(SystemLanguage.French, "FR", "Bienvenue"));
localization.autoSetLang = true;

var menus = Add("Menus", root).AddComponent<UIMenusController>();
var main = Add("MainMenu", menus.gameObject).AddComponent<UIMenuBase>();
var shop = Add("ShopPopup", menus.gameObject).AddComponent<UIMenuBase>();
Host.Set(shop, "hideOnBack", true);
menus.defaultMenu = main;
var title = Add("Title", main.gameObject).AddComponent<LocalizedText>();
title.key = "title";
var counter = Add("Coins", main.gameObject).AddComponent<UIIncrementableCounter>();
var coinsText = counter.gameObject.AddComponent<TextWrapper>();
Host.Set(counter, "text", coinsText);
Host.Set(counter, "strFormat", "{0} coins");

var ad = Add("RewardedAd", root).AddComponent<UIFakeVideoAd>();
// Kept inactive so the ad starts closed. Print reports "closed" until something activates it.
ad.gameObject.SetActive(false);
var gauge = Add("Gauge", ad.gameObject).AddComponent<Image>();
var finishButton = Add("FinishButton", ad.gameObject);
Host.Set(ad, "duration", 3f);
Host.Set(ad, "gaugeImage", gauge);
Host.Set(ad, "finishButton", finishButton);
var provider = Add("Ads", root).AddComponent<FakeAdsProvider>();
Host.Set(provider, "fakeRewardedVideoAdObj", ad);
var ads = provider.gameObject.AddComponent<AdsController>();
ads.provider = provider;

var inventory = new Inventory<string>();
root.SetActive(true);
counter.Init(inventory.GetCount("coin"));
// Each Host.Frame call runs Start on behaviours not yet started, then Update, then any coroutines
// that are due.
Host.Frame(0.5f);
Print("Scene loaded");

shop.Show();
Host.Frame(0.5f);
Print("Shop popup shown");
// The Escape key counts as released only during this one frame; Host.Frame clears it afterwards.
Host.Frame(0.5f, KeyCode.Escape);
Print("Escape released");

localization.SetLanguage(SystemLanguage.French);
Host.Frame(0.5f);
Print("Language set to French");

// Only a Finished result pays out. A skipped or failed ad leaves the inventory and the counter
// unchanged.
ads.ShowRewardedAd(result =>
{
    Console.WriteLine("Ad result: " + result);
    if (result == AdResult.Finished)
    {
        inventory.AddReward("coin", 50);
        counter.SetTargetValue(inventory.GetCount("coin"));
    }
});
Host.Frame(0.5f);
Print("Rewarded ad opened");
// Advances half-second frames until the ad shows its finish button.
while (!finishButton.activeSelf)
{
    Host.Frame(0.5f);
}
Print("Ad played to its end");
// Stands in for clicking the finish button, which reports Finished to the callback above.
ad.Finish();
Host.Frame(0.5f);
Print("Finish clicked");

void Print(string step)
{
    // The gauge fill is shown as a whole percentage, such as 0.5 giving about 50%.
    var adState = ad.gameObject.activeSelf ? $"playing {gauge.fillAmount:P0}" + (finishButton.activeSelf ? ", finish button shown" : "") : "closed";
    // Left-aligns the step name in 24 characters so the columns line up across steps.
    Console.WriteLine($"{step,-24} menus: {Shown(main)}{Shown(shop)}| title: {title.GetComponent<Text>().text} | {coinsText.text} | ad: {adState}");
}

// Adds a trailing space after each shown menu's name so that several of them run together as a
// list.
static string Shown(UIMenuBase menu) => menu.gameObject.activeSelf ? menu.name + " " : "";

static GameObject Add(string name, GameObject parent)
{
    var obj = new GameObject(name);
    // The parent's children list is what SetActive walks, so this is what lets activating the root
    // reach this object.
    obj.transform.SetParent(parent.transform);
    return obj;
}

static LocaleDef Locale(SystemLanguage language, string code, string title)
{
    var locale = ScriptableObject.CreateInstance<LocaleDef>();
    locale.language = language;
    locale.languageCode = code;
    // Each locale defines only the "title" key that the LocalizedText looks up.
    locale.keys.Add("title", title);
    return locale;
}
