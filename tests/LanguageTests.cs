/*
 * Checks language switching: the menu button swaps between the Chinese and English tables and
 * title sprites, and LocalizationManager resolves keys, returns null for unknown keys and handles
 * an unknown language.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void LanguageButtonSwitchesTheTableAndTheImages()
    {
        Play.Open("Home");
        Image title = Play.Get<Image>("TitleImage");
        Assert.Equal("title_zh", title.sprite.name);
        Play.Do("click Menu onChangeLangClick");
        Assert.Equal("title_en", title.sprite.name);
        Assert.Equal("Start", LocalizationManager.GetInstance.GetValue("start"));
        Play.Do("click Menu onChangeLangClick");
        Assert.Equal("title_zh", title.sprite.name);
        Assert.Equal("开始游戏", LocalizationManager.GetInstance.GetValue("start"));
    }

    [Fact]
    public void TablesAndLanguageRules()
    {
        Play.Open();
        // Storing en before the first GetInstance shows that creating the manager overwrites the
        // preference with zh.
        PlayerPrefs.SetString("lang", "en");
        LocalizationManager manager = LocalizationManager.GetInstance;
        Assert.Equal("zh", PlayerPrefs.GetString("lang"));
        Assert.Equal("设置", manager.GetValue("settings"));
        Assert.Null(manager.GetValue("missing"));
        // An unknown code such as fr still gives the English values.
        manager.setLang("fr");
        Assert.Equal("Exit", manager.GetValue("exit"));
        Assert.Null(manager.GetValue("missing"));
        ButtonClick button = new GameObject("Button").AddComponent<ButtonClick>();
        // Each pair maps the stored preference to the language the button picks: zh goes to en,
        // while en, an unknown code and an empty string all go to zh.
        foreach (var (from, to) in new[] { ("zh", "en"), ("en", "zh"), ("fr", "zh"), ("", "zh") })
        {
            PlayerPrefs.SetString("lang", from);
            button.onChangeLangClick();
            Assert.Equal(to, manager.language);
        }
    }
}
