/*
 * Drives the Garage scene's StoreManager through its buttons and the escape key, checking which
 * panels and buttons are shown, the static gameMode and levelSelected, and the PlayerPrefs for
 * cash, owned cars and cleared levels. Several tests set those statics or prefs after Play.Open
 * and before a click, so the click sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Looked up on each use, so it always gives the StoreManager of the scene opened last.
    /// </summary>
    static StoreManager Store { get { return Play.Get<StoreManager>("StoreManager"); } }

    [Fact]
    public void BrowsingShowsEachCarWithItsPriceOrAsOwned()
    {
        // Car1 costs 10000 and is not owned, so it shows its price and a buy button; Car0 is
        // owned, so it shows an empty price and a play button.
        Play.Open("Garage");
        Play.Do("click StoreManager NextButton");
        Assert.NotNull(Play.Find("Car1"));
        Assert.Equal("10000", Play.Text("PriceText"));
        Assert.NotNull(Play.Find("BuyButton"));
        Assert.Equal(Color.cyan, Store.ActiveItemIndicator[1].color);
        Play.Do("click StoreManager PreviousButton");
        Assert.Equal("", Play.Text("PriceText"));
        Assert.NotNull(Play.Find("PlayButton"));
    }

    [Fact]
    public void NextAndPreviousWrapBothWaysAndHideTheCarLeft()
    {
        // With five cars, Previous from Car0 wraps to Car4 and Next from Car4 wraps back; the car
        // left is hidden and its indicator turns white while the current one is cyan.
        Play.Open("Garage");
        Play.Do("click StoreManager PreviousButton");
        Assert.NotNull(Play.Find("Car4"));
        Assert.Null(Play.Find("Car0"));
        Assert.Equal(Color.white, Store.ActiveItemIndicator[0].color);
        Play.Do("click StoreManager NextButton");
        Assert.NotNull(Play.Find("Car0"));
        Assert.Null(Play.Find("Car4"));
        Assert.Equal(Color.white, Store.ActiveItemIndicator[4].color);
        Assert.Equal(Color.cyan, Store.ActiveItemIndicator[0].color);
    }

    [Fact]
    public void BuyingNeedsTheWholePrice()
    {
        Play.Open("Garage");
        // 9999 is one short of Car1's 10000, so the less-cash panel replaces the main panel; at
        // exactly 10000 the buy goes through, 10000 - 10000 leaves 0 and items_1 becomes "Sold".
        PlayerPrefs.SetInt("UserEarnedCash", 9999);
        Play.Do("click StoreManager NextButton", "click StoreManager BuyButton");
        Assert.NotNull(Play.Find("LessCashPanel"));
        Assert.Null(Play.Find("MainPanel"));
        Play.Do("click StoreManager OkButton");
        Assert.Null(Play.Find("LessCashPanel"));
        PlayerPrefs.SetInt("UserEarnedCash", 10000);
        Play.Do("click StoreManager BuyButton");
        Assert.Equal("Sold", PlayerPrefs.GetString("items_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("UserEarnedCash"));
        Assert.Equal("0", Play.Text("TotalCashText"));
        Assert.NotNull(Play.Find("PlayButton"));
    }

    [Fact]
    public void RewardedVideoAddsTenThousandCoins()
    {
        // The garage reward asks Android for a video and credits 10000; the Home menu's onReward
        // leaves the balance at 10000.
        Play.Open("Garage");
        Play.Do("click StoreManager Rewardbtn");
        Assert.Contains("Android: openVideo()", Play.Said());
        Assert.Equal("10000", Play.Text("TotalCashText"));
        Assert.Equal(10000, PlayerPrefs.GetInt("UserEarnedCash"));
        Play.Open("Home");
        Play.Do("click Menu onReward");
        Assert.Equal(10000, PlayerPrefs.GetInt("UserEarnedCash"));
    }

    [Fact]
    public void CareerLevelOneRacesAndLevelTwoIsLocked()
    {
        // With nothing cleared, career Level2 shows only the lock, while Level1 shows Race and
        // loads the Level1 scene.
        Play.Open("Garage");
        Play.Do("click StoreManager PlayButton", "click StoreManager CarrierModeButton", "click StoreManager nextButton", "click StoreManager Level2Button");
        Assert.NotNull(Play.Find("LockButton"));
        Assert.Null(Play.Find("RaceButton"));
        Play.Do("click StoreManager Level1Button");
        Assert.NotNull(Play.Find("RaceButton"));
        Play.Do("click StoreManager RaceButton");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void LevelsOpenAtTheirThresholdForTheChosenMode()
    {
        // For each mode, Level L is locked when that mode's key is L and open at L + 1; the other
        // mode's key is set to 7 to show that it plays no part.
        foreach (var (mode, key, other) in new[] { ("carrier", "MaxClearedLevelNo", "MaxClearedLevelNoTimer"), ("timeChallange", "MaxClearedLevelNoTimer", "MaxClearedLevelNo") })
        {
            for (int level = 2; level <= 5; level++)
            {
                Play.Open("Garage");
                StoreManager.gameMode = mode;
                PlayerPrefs.SetInt(other, 7);
                PlayerPrefs.SetInt(key, level);
                Play.Do("click StoreManager Level" + level + "Button");
                Assert.Equal("Level" + level, StoreManager.levelSelected);
                Assert.False(Store.raceButton.activeSelf, mode + " Level" + level);
                PlayerPrefs.SetInt(key, level + 1);
                Play.Do("click StoreManager Level" + level + "Button");
                Assert.True(Store.raceButton.activeSelf, mode + " Level" + level);
                Assert.False(Store.lockButton.activeSelf);
            }
        }
    }

    [Fact]
    public void ModeButtonsPreselectTheHighestOpenLevel()
    {
        // Level9 is set first as a marker: cleared 0 gives Level1, 3 to 6 give Level2 to Level5, 7
        // stays at Level5, while 1, 2 and 8 leave Level9 untouched.
        foreach (var (button, key) in new[] { ("CarrierModeButton", "MaxClearedLevelNo"), ("TimeChallangeButton", "MaxClearedLevelNoTimer") })
        {
            foreach (var (cleared, level) in new[] { (0, "Level1"), (1, "Level9"), (2, "Level9"), (3, "Level2"), (4, "Level3"), (5, "Level4"), (6, "Level5"), (7, "Level5"), (8, "Level9") })
            {
                Play.Open("Garage");
                StoreManager.levelSelected = "Level9";
                PlayerPrefs.SetInt(key, cleared);
                Play.Do("click StoreManager " + button);
                Assert.Equal(level, StoreManager.levelSelected);
            }
        }
    }

    [Fact]
    public void NextButtonFollowsTheMode()
    {
        // Without a mode, next stays on mode selection; time challenge leads to level selection
        // with the lock shown, career to Race, and free mode loads FreeRide at once.
        Play.Open("Garage");
        Play.Do("click StoreManager PlayButton", "click StoreManager nextButton");
        Assert.NotNull(Play.Find("ModeSelectionPanel"));
        Play.Do("click StoreManager Level2Button", "click StoreManager TimeChallangeButton", "click StoreManager nextButton");
        Assert.NotNull(Play.Find("LevelSelectionPanel"));
        Assert.NotNull(Play.Find("LockButton"));
        Play.Do("key escape", "click StoreManager CarrierModeButton", "click StoreManager nextButton");
        Assert.NotNull(Play.Find("RaceButton"));
        Assert.Null(Play.Find("LockButton"));
        Play.Do("key escape", "click StoreManager FreeMode", "click StoreManager nextButton");
        Assert.Equal("FreeRide", Application.loadedLevelName);
    }

    [Fact]
    public void RaceButtonLoadsNothingWithoutAPlayableLevel()
    {
        // Level6 and a null selection both leave the player in Garage.
        foreach (string level in new[] { "Level6", null })
        {
            Play.Open("Garage");
            StoreManager.levelSelected = level;
            Play.Do("click StoreManager RaceButton");
            Assert.Equal("Garage", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EscapeAndBackStepOutOneScreenAtATime()
    {
        // Escape from level selection goes back to modes and clears levelSelected; again goes back
        // to the cars and clears gameMode, as BackButton does; at the cars it loads Home.
        Play.Open("Garage");
        Play.Do("click StoreManager PlayButton", "click StoreManager CarrierModeButton", "click StoreManager nextButton", "key escape");
        Assert.NotNull(Play.Find("ModeSelectionPanel"));
        Assert.Null(StoreManager.levelSelected);
        Play.Do("key escape");
        Assert.NotNull(Play.Find("CarsParent"));
        Assert.Null(StoreManager.gameMode);
        Play.Do("click StoreManager PlayButton", "click StoreManager FreeMode", "click StoreManager BackButton");
        Assert.NotNull(Play.Find("CarsParent"));
        Assert.Null(StoreManager.gameMode);
        Play.Do("key escape");
        Assert.Equal("Home", Application.loadedLevelName);
    }
}
