/*
 * Plays race levels by feeding checkpoint entries, clicks, key presses and waits to the Play
 * helper, and checks starts, places, laps, results, rewards and on-screen effects. Play.Lead sets
 * up a three-overtake lead, so most result tests only add the player's last checkpoints or let
 * rivals pass first. Rewards are checked in PlayerPrefs: 1000 per level number for a cleared
 * mission plus 300 for the overtakes, with MaxClearedLevelNo or MaxClearedLevelNoTimer holding the
 * level number plus two. Static state such as StoreManager.gameMode and RaceManager.startTimer is
 * set directly between commands.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Looked up on each access, so it always follows the Manager of whichever scene is loaded at
    /// the time.
    /// </summary>
    static UIController UI { get { return Play.Get<UIController>("Manager"); } }

    [Fact]
    public void StartReleasesOpponentsThenPlayerAndStartsTheTimer()
    {
        Play.Open("Garage");
        // The mode is set in the Garage before Level1 loads, and the 80-second description
        // confirms that the level started in time-challenge mode.
        StoreManager.gameMode = "timeChallange";
        Play.Do("load Level1", "click Manager SelectControlAcce");
        Assert.True(UI.steer.useAccelerometerForSteer);
        Assert.Equal("Reach the finish line in 80 Seconds", Play.Text("DescText"));
        Play.Said();
        // Hiding the description starts the countdown: by 2.9 seconds all four sounds have played,
        // but the timer starts only between 2.9 and 3.0 seconds.
        Play.Do("click LevelManager HideDesc", "wait 2.9");
        Assert.Equal("manualStart\nSound: count3\nSound: count2\nSound: count1\nSound: go\n", Play.Said().Replace("\r", ""));
        Assert.False(RaceManager.startTimer);
        Play.Do("wait 0.1");
        Assert.True(RaceManager.startTimer);
        // Opponents are released together with the timer, while the player stays frozen until a
        // further half second has passed.
        Assert.Equal(RigidbodyConstraints.None, Play.Get<Rigidbody>("Opponent1").constraints);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Play.Get<Rigidbody>("PlayerCar").constraints);
        Play.Do("wait 0.5");
        Assert.Equal(RigidbodyConstraints.None, Play.Get<Rigidbody>("PlayerCar").constraints);
        Assert.True(Play.Get<RCCCarCamera>("RCCMainCamera").enabled);
        // After half a second of running time the display reads 79 of the 80 seconds.
        Assert.Equal("79", Play.Text("TimerText"));
    }

    [Fact]
    public void CheckpointsCountPlacesLapsAndTheWrongWay()
    {
        Play.Open("Level1");
        // With all three opponents past checkpoint 1 and the player at none, the player is last of
        // four.
        Play.Do("enter Opponent1 1", "enter Opponent2 1", "enter Opponent3 1");
        Assert.Equal("4/4", Play.Text("PositionText"));
        // Passing checkpoints 1 and 2 puts the player ahead of all three rivals.
        Play.Do("enter PlayerCar 1", "enter PlayerCar 2");
        Assert.Equal("1/4", Play.Text("PositionText"));
        // Opponent1 reaching checkpoint 3 passes the player, who has only 2, so the player drops
        // to second.
        Play.Do("enter Opponent1 2", "enter Opponent1 3");
        Assert.Equal("2/4", Play.Text("PositionText"));
        // Going back from 3 to 2 shows the wrong-way image, and entering 3 again clears it.
        Play.Do("enter PlayerCar 3", "enter PlayerCar 2");
        Assert.NotNull(Play.Find("WrongDirectionImage"));
        Play.Do("enter PlayerCar 3");
        Assert.Null(Play.Find("WrongDirectionImage"));
        // Opponent2 running checkpoints 2 to 5 finishes its race and is expected to stop, with no
        // top speed, full brake and the engine off, while Opponent1, still racing, keeps its
        // engine running.
        Play.Do("enter Opponent2 2", "enter Opponent2 3", "enter Opponent2 4", "enter Opponent2 5");
        Assert.Equal(0f, Play.Get<RCCCarControllerV2>("Opponent2").maxspeed);
        Assert.Equal(1f, Play.Get<RCCCarControllerV2>("Opponent2").brakeInput);
        Assert.False(Play.Get<RCCCarControllerV2>("Opponent2").engineRunning);
        Assert.True(Play.Get<RCCCarControllerV2>("Opponent1").engineRunning);
    }

    [Fact]
    public void WinningLevelOneInEitherModeClearsItAndOpensLevelTwo()
    {
        // Each mode writes its cleared level to its own key, and both modes run the same lead and
        // finish.
        foreach (var (mode, key) in new[] { ("carrier", "MaxClearedLevelNo"), ("timeChallange", "MaxClearedLevelNoTimer") })
        {
            Play.Lead("Level1", mode);
            Play.Do("enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5");
            Assert.NotNull(Play.Find("LevelCompletedPanel"));
            // Clearing level 1 pays 1000 plus 300 for the three overtakes, and the completed panel
            // stops the game with time scale 0.
            Assert.Equal(1000 + 300, PlayerPrefs.GetInt("UserEarnedCash"));
            Assert.Equal(3, PlayerPrefs.GetInt(key));
            Assert.Equal(0, Time.timeScale);
            Play.Do("click Manager LoadNextLevelButton");
            Assert.NotNull(Play.Find("LevelSelectionPanel"));
            Assert.Equal("Level2", StoreManager.levelSelected);
            Play.Do("click StoreManager Level2Button");
            Assert.NotNull(Play.Find("RaceButton"));
        }
    }

    [Fact]
    public void CareerResultDependsOnPlaceAndLevel()
    {
        // Indexed by level minus one, this gives the worst place that still clears the level, so
        // level 1 clears in any place and levels 4 and 5 clear only in first.
        int[] lowestClearingPlace = { 4, 3, 2, 1, 1 };
        for (int level = 1; level <= 5; level++)
        {
            for (int place = 1; place <= 4; place++)
            {
                Play.Lead("Level" + level, "carrier");
                // For first place, a stored max of 7 checks that a win leaves a larger or equal
                // stored value alone; for other places the key starts at 0.
                PlayerPrefs.SetInt("MaxClearedLevelNo", place == 1 ? 7 : 0);
                // Level4 has 2 laps: the player is on the second, at checkpoint 2, before the rivals move.
                if (level == 4)
                    Play.Do("enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5", "enter PlayerCar 1", "enter PlayerCar 2");
                // Rivals run the rest of the lap, and on Level4 also a second lap, so each one
                // finishes before the player.
                string[] rivalPath = level == 4 ? new[] { "2", "3", "4", "5", "2", "3", "4" } : new[] { "2", "3", "4" };
                // Opponents 1 up to place minus one finish first, so place 3 means Opponent1 and
                // Opponent2 finish ahead of the player.
                for (int i = 1; i < place; i++)
                    foreach (string point in rivalPath)
                        Play.Do("enter Opponent" + i + " " + point);
                Play.Do("enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5");
                // For example, on Level3 at place 2, lowestClearingPlace[2] is 2, so the level is
                // cleared, paying 3000 + 300 = 3300 and storing 3 + 2 = 5.
                bool cleared = place <= lowestClearingPlace[level - 1];
                string where = "Level" + level + " place " + place;
                Assert.True(cleared == (Play.Find("LevelCompletedPanel") != null), where);
                Assert.True(cleared != (Play.Find("LevelFailedPanel") != null), where);
                Assert.Equal(cleared ? 1000 * level + 300 : 300, PlayerPrefs.GetInt("UserEarnedCash"));
                Assert.Equal(place == 1 ? 7 : cleared ? level + 2 : 0, PlayerPrefs.GetInt("MaxClearedLevelNo"));
            }
        }
    }

    [Fact]
    public void TimeChallengeClearsInAnyPlaceAndStopsTheTimer()
    {
        Play.Lead("Level2", "timeChallange");
        // The timer is set running by hand because no countdown is played here, so the test can
        // see the finish stop it.
        RaceManager.startTimer = true;
        Play.Do("enter Opponent1 2", "enter Opponent1 3", "enter Opponent1 4", "enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5");
        Assert.NotNull(Play.Find("LevelCompletedPanel"));
        Assert.False(RaceManager.startTimer);
        // The 2000 + 300 payout goes with the timer key only, which stores 4 while the career key
        // stays at 0.
        Assert.Equal(2000 + 300, PlayerPrefs.GetInt("UserEarnedCash"));
        Assert.Equal(4, PlayerPrefs.GetInt("MaxClearedLevelNoTimer"));
        Assert.Equal(0, PlayerPrefs.GetInt("MaxClearedLevelNo"));
    }

    [Fact]
    public void RunningOutOfTimeFailsOncePayingTheOvertakes()
    {
        Play.Lead("Level1", "timeChallange");
        // With button controls picked and the description hidden, the 3-second countdown plus the
        // 80-second limit end at 83 seconds, so the failed panel must appear only within the last
        // 0.2.
        Play.Do("click Manager buttonscontrol", "click LevelManager HideDesc", "wait 82.9");
        Assert.Null(Play.Find("LevelFailedPanel"));
        Play.Do("wait 0.2");
        Assert.Equal("0$", Play.Text("MissionRewardText"));
        // A timed-out race pays no mission reward but still pays 300 for the three overtakes.
        Assert.Equal("300$", Play.Text("overtakesText"));
        Assert.Equal("300$", Play.Text("totalCashText"));
        // The failed panel has stopped time, so the time scale is put back to 1 so that the wait
        // can move the game on before the cash and the ad counter are checked.
        Time.timeScale = 1;
        Play.Do("wait 1");
        Assert.Equal(300, PlayerPrefs.GetInt("UserEarnedCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("failAdsShow"));
    }

    [Fact]
    public void LapsEndTheRaceByModeAndResetTheWrongWayCheck()
    {
        foreach (string mode in new[] { "carrier", "timeChallange", "freeMode" })
        {
            Play.Open();
            StoreManager.gameMode = mode;
            // Entering the start collider begins lap 1 with the collider solid, and passing
            // checkpoint 1 turns it into a trigger.
            Play.Do("load Level4", "enter PlayerCar startcollider");
            Assert.Equal("1", Play.Text("CurrentLapText"));
            Assert.False(Play.Get<BoxCollider>("startcollider").isTrigger);
            Play.Do("enter PlayerCar 1");
            Assert.True(Play.Get<BoxCollider>("startcollider").isTrigger);
            Play.Do("enter PlayerCar 2", "enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5");
            // Finishing the first lap removes the start collider and moves the display to lap 2.
            Assert.Null(Play.Find("startcollider"));
            Assert.Equal("2", Play.Text("CurrentLapText"));
            // On the last lap, five seconds after checkpoint 1 the wrong-way image is gone and the
            // finish image is shown.
            Play.Do("enter PlayerCar 1", "wait 5");
            Assert.Null(Play.Find("WrongDirectionImage"));
            Assert.NotNull(Play.Find("FinishImage"));
            Play.Do("enter PlayerCar 2", "enter PlayerCar 3", "enter PlayerCar 4", "enter PlayerCar 5");
            // Only freeMode keeps the gameplay panel after the second lap, while the other modes
            // end the race.
            Assert.True((mode == "freeMode") == (Play.Find("GamePlayPanel") != null), mode);
        }
    }

    [Fact]
    public void FallingOnTheGroundFailsTheRace()
    {
        Play.Open("Level3");
        // Touching the ground fails the race at once and stops time.
        Play.Do("enter PlayerCar Ground");
        Assert.NotNull(Play.Find("LevelFailedPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WhoeverReachesTheFinishFirstLocksOutTheOther()
    {
        Play.Open("Level1");
        // Opponent1 finishing first means the player's later finish shows only gameover; in the
        // reverse order only levelcompleted shows.
        Play.Do("enter Opponent1 finish", "enter PlayerCar finish");
        Assert.NotNull(Play.Find("gameover"));
        Assert.Null(Play.Find("levelcompleted"));
        // Open resets the static state, so the second order starts fresh.
        Play.Open("Level1");
        Play.Do("enter PlayerCar finish", "enter Opponent1 finish");
        Assert.NotNull(Play.Find("levelcompleted"));
        Assert.Null(Play.Find("gameover"));
    }

    [Fact]
    public void PauseResumeRestartHomeAndNext()
    {
        Play.Open("Level1");
        Play.Do("click Manager buttonscontrol", "click LevelManager HideDesc", "click Manager PauseButton");
        Assert.NotNull(Play.Find("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        // Pausing also mutes the audio by setting the listener volume to 0.
        Assert.Equal(0, AudioListener.volume);
        Play.Do("click Manager ResumeButton");
        Assert.Equal(1, Time.timeScale);
        // Escape toggles pause: the first press pauses and the second returns to the gameplay
        // panel.
        Play.Do("key escape");
        Assert.NotNull(Play.Find("PausePanel"));
        Play.Do("key escape");
        Assert.NotNull(Play.Find("GamePlayPanel"));
        Play.Do("click Manager PauseButton", "click Manager RestartButton");
        Assert.Equal("Level1", Application.loadedLevelName);
        // A restart reloads Level1 with the control selection showing again.
        Assert.NotNull(Play.Find("SelectionControl"));
        Play.Do("click Manager HomeButton");
        Assert.Equal("Home", Application.loadedLevelName);
        // Without a completed panel up, LoadNextLevelButton goes to the Garage, unlike the
        // completed-level case that opens level selection.
        Play.Do("load Level1", "click Manager LoadNextLevelButton");
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void EscapePausesOnlyWhenNoOtherPanelIsUp()
    {
        Play.Open("Level1");
        // Escape does not pause while the control choice or the description is up.
        Play.Do("key escape");
        Assert.Null(Play.Find("PausePanel"));
        Play.Do("click Manager buttonscontrol", "key escape");
        Assert.Null(Play.Find("PausePanel"));
        Play.Do("click LevelManager HideDesc");
        // Each result panel, shown on its own, also blocks pausing, and it is hidden again before
        // the next case.
        foreach (string panel in new[] { "LevelFailedPanel", "LevelCompletedPanel" })
        {
            GameObject shown = panel == "LevelFailedPanel" ? UI.LevelFailedPanel : UI.LevelCompletedPanel;
            shown.SetActive(true);
            Play.Do("key escape");
            Assert.Null(Play.Find("PausePanel"));
            shown.SetActive(false);
        }
        Play.Do("key escape");
        Assert.NotNull(Play.Find("PausePanel"));
    }

    [Fact]
    public void FailCompleteAndPauseCountersAlternate()
    {
        Play.Open("Level1");
        // Each tuple names the method clicked, its PlayerPrefs counter and the text expected on
        // the first and second clicks; a null second means the second click must not print the
        // first text.
        foreach (var (method, key, first, second) in new[] { ("Levelfailed", "failAdsShow", "show applovin ads", "show admob ads"), ("LevelCleared", "levelclearAdsShow", "show ads", null), ("PauseButton", "pauseAdsShow", "show applovin ads", "show admob ads") })
        {
            Play.Said();
            Play.Do("click Manager " + method);
            // The counter goes to 1 and then back to 0, so the two ad texts alternate between
            // calls.
            Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Contains(first, Play.Said());
            Play.Do("click Manager " + method);
            Assert.Equal(0, PlayerPrefs.GetInt(key));
            string said = Play.Said();
            Assert.True(second == null ? !said.Contains(first) : said.Contains(second), method);
        }
    }

    [Fact]
    public void ControlSchemesSetTheFlagsOnAllFiveCars()
    {
        Play.Open("Level1");
        UIController ui = UI;
        // The scheme flags must match on all five cars that the Manager references.
        RCCCarControllerV2[] cars = { ui.steer, ui.steer2, ui.steer3, ui.steer4, ui.steer5 };
        Play.Do("click Manager SelectControlAcce");
        Assert.All(cars, c => Assert.True(c.useAccelerometerForSteer && !c.steeringWheelControl));
        // In tilt mode, the brake button is moved to the tiltbrake position.
        Assert.Equal(ui.tiltbrake.position, ui.brake.transform.position);
        Play.Do("click Manager SelectControlSteering");
        Assert.All(cars, c => Assert.True(!c.useAccelerometerForSteer && c.steeringWheelControl));
        Play.Do("click Manager buttonscontrol");
        Assert.All(cars, c => Assert.False(c.useAccelerometerForSteer || c.steeringWheelControl));
        // Brake1 gives the same flags as SelectControlSteering.
        Play.Do("click Manager Brake1");
        Assert.All(cars, c => Assert.True(!c.useAccelerometerForSteer && c.steeringWheelControl));
    }

    [Fact]
    public void NosPickupsFillTheBarAndTheBoostRunsUntilEmptyOrReleased()
    {
        Play.Open("Level1");
        RCCCarControllerV2 car = Play.Get<RCCCarControllerV2>("PlayerCar");
        Image bar = Play.Get<Image>("NosBar");
        Play.Do("enter PlayerCar NosPickup1");
        // One pickup fills a quarter of the bar and is removed from the scene.
        Assert.Equal(0.25f, bar.fillAmount);
        Assert.Null(Play.Find("NosPickup1"));
        Play.Do("click Manager NosBosstButtonDown");
        // Boosting raises top speed from 200 to 300 and torque from 2000 to 4500, turns on motion
        // blur and shows the NosBoost effect.
        Assert.Equal(300f, car.maxspeed);
        Assert.Equal(4500f, car.engineTorque);
        Assert.True(Play.Get<MotionBlur>("RCCMainCamera").enabled);
        Assert.NotNull(Play.Find("NosBoost"));
        // A quarter bar runs out within 1.7 seconds, which restores 200 and 2000 and removes the
        // effects.
        Play.Do("wait 1.7");
        Assert.False(PlayerCarExtraEffects.NosStat);
        Assert.Equal(200f, car.maxspeed);
        Assert.Equal(2000f, car.engineTorque);
        Assert.False(Play.Get<MotionBlur>("RCCMainCamera").enabled);
        Assert.Null(Play.Find("NosBoost"));
        bar.fillAmount = 0.9f;
        // With the bar at 0.9, a pickup fills it, and releasing the button at once leaves top
        // speed at 200 and the bar above 0.99.
        Play.Do("enter PlayerCar NosPickup2", "click Manager NosBosstButtonDown", "click Manager NosBoostButtonUp");
        Assert.Equal(200f, car.maxspeed);
        Assert.True(bar.fillAmount > 0.99f);
    }

    [Fact]
    public void SpeedometerSwapsWheelsAndShowsSpeedLines()
    {
        Play.Open("Level1");
        // The speeds test both edges. Wheels spin from 50 up and swap back below 50. Speed lines
        // appear at 90, stay on down to 80 and go off at 79.
        foreach (var (speed, spinning, lines) in new[] { (49, false, false), (50, true, false), (89, true, false), (90, true, true), (80, true, true), (79, true, false), (95, true, true), (10, false, false) })
        {
            Play.Do("text \"KMH Label\" " + speed);
            Assert.True(spinning == Play.Get<MeshRenderer>("Wheel_RL1F").enabled, "speed " + speed);
            Assert.True(spinning == Play.Get<TyreRotate>("Wheel_RR1F").enabled, "speed " + speed);
            // Wheel_RR1 is enabled exactly when the spinning wheels are not.
            Assert.True(spinning != Play.Get<MeshRenderer>("Wheel_RR1").enabled, "speed " + speed);
            Assert.True(lines == (Play.Find("NatureLines") != null), "speed " + speed);
        }
    }

    [Fact]
    public void OpponentOnTheGroundGoesToTheNearestSpawnPoint()
    {
        Play.Open("Level4");
        // Ground contact at z 10, 160 and 290 sends Opponent3 to the spawn point at z 0, 150 and
        // 300 respectively, the nearest one each time.
        foreach (var (z, spawn) in new[] { (10, 0), (160, 150), (290, 300) })
        {
            Play.Do("move Opponent3 5 0 " + z, "enter Opponent3 Ground");
            Assert.Equal(new Vector3(0, 1, spawn), Play.Find("Opponent3").transform.position);
        }
        // With SpawnPoint3 as the only spawn point and turned to 90 degrees, Opponent3 goes to it
        // even from z 10, with an expected yaw of 60 degrees.
        GameObject only = Play.Find("SpawnPoint3");
        only.transform.rotation = Quaternion.Euler(0, 90, 0);
        Play.Get<opponentRespawn>("Opponent3").spawnPoints = new[] { only };
        Play.Do("move Opponent3 5 0 10", "enter Opponent3 Ground");
        Assert.Equal(new Vector3(0, 1, 300), Play.Find("Opponent3").transform.position);
        Assert.Equal(new Vector3(0, 60, 0), Play.Find("Opponent3").transform.eulerAngles);
        Button respawn = Play.Get<Button>("Respawn");
        // The respawn button stays usable while the player enters and stays in the jump zone, and
        // is disabled on exit.
        Play.Do("enter PlayerCar JumpZone");
        Assert.True(respawn.interactable);
        Play.Do("stay PlayerCar JumpZone");
        Assert.True(respawn.interactable);
        Play.Do("exit PlayerCar JumpZone");
        Assert.False(respawn.interactable);
    }
}
