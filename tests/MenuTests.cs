/*
 * Exercises the Home scene's menu through clicks and Escape presses on the Manager object,
 * checking PlayerPrefs flags, button sprites, panel visibility, quality levels and scene loads.
 * Escape is expected to close an open settings or quit panel back to the main menu, and to open
 * the quit panel only from the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsToggleSoundAndMusicOpenPanelsAndScenes()
    {
        Play.Open("Home");
        // Said clears what was printed during the load, so the next check sees only the toggle's
        // output.
        Play.Said();
        Play.Do("click Manager SoundControlerButton");
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundStatus"));
        Assert.Equal("SoundOff", Play.Get<UIController>("Manager").SoundButton.GetComponent<Image>().sprite.name);
        // With sound OFF, the click prints no sound line; turning sound back ON prints one.
        Assert.DoesNotContain("Sound:", Play.Said());
        Play.Do("click Manager SoundControlerButton");
        Assert.Equal("ON", PlayerPrefs.GetString("SoundStatus"));
        Assert.Contains("Sound: ButtonClickSound", Play.Said());
        Play.Do("click Manager MusicControlerButton");
        Assert.Equal("OFF", PlayerPrefs.GetString("MusicStatus"));
        Assert.False(Play.Get<AudioSource>("MusicController").enabled);

        Play.Do("click Manager SettingButton");
        Assert.NotNull(Play.Find("SettingPanel"));
        // The settings panel shows the sound button's sprite as SoundOn, matching the ON state set
        // just before.
        Assert.Equal("SoundOn", Play.Get<Image>("SoundButton").sprite.name);
        Play.Do("click Manager CloseButton", "key escape");
        Assert.NotNull(Play.Find("QuitPanel"));
        Play.Do("click Manager NoButton");
        Assert.NotNull(Play.Find("MainMenuPanel"));
        Play.Do("click Manager Increase", "click Manager Increase", "click Manager Increase", "click Manager Increase");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Play.Do("click Manager Decrease");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        // Escape from the main menu opens the quit panel, and its Yes button sets Player.Quit.
        Play.Do("key escape", "click Manager YesButton");
        Assert.True(Player.Quit);
        Play.Do("click Manager StoreButton");
        Assert.Equal("Loading", Application.loadedLevelName);
        // Home is loaded again first, because the Store button has already left for the Loading
        // scene.
        Play.Do("load Home", "click Manager LoadGameLevel");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeInTheMenuClosesWhatIsOpenOrAsksToQuit()
    {
        Play.Open("Home");
        Play.Do("click Manager SettingButton", "key escape");
        Assert.NotNull(Play.Find("MainMenuPanel"));
        Assert.Null(Play.Find("SettingPanel"));
        // The first Escape opens the quit panel and the second closes it again.
        Play.Do("key escape", "key escape");
        Assert.Null(Play.Find("QuitPanel"));
        // With the SettingPanel field cleared, Escape from the main menu still opens the quit
        // panel.
        Play.Get<UIController>("Manager").SettingPanel = null;
        Play.Do("key escape");
        Assert.NotNull(Play.Find("QuitPanel"));
        Play.Do("key escape");
        Assert.NotNull(Play.Find("MainMenuPanel"));
    }
}
