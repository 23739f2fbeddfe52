/*
 * Checks timed scene changes: the splash moves to Home after 2 seconds, and Loading, End and
 * Splash each move on after their set time. It also checks that starting the player on a scene
 * other than the splash sends it to splashscene1.
 */
using UnityEngine;
using Xunit;

public class SceneFlowTests
{
    [Fact]
    public void SplashLoadingAndEndScreensMoveOnInTime()
    {
        Play.Open();
        Play.Do("wait 1.9");
        Assert.Equal("splashscene1", Application.loadedLevelName);
        Play.Do("wait 0.1");
        Assert.Equal("Home", Application.loadedLevelName);
        // Each case waits 0.1 seconds short of its delay and then 0.1 more, so the change must
        // fall in that last step.
        foreach (var (scene, seconds, next) in new[] { ("Loading", 4f, "Garage"), ("End", 2.5f, "Home"), ("Splash", 2.5f, "Home") })
        {
            Play.Do("load " + scene, "wait " + (seconds - 0.1f));
            Assert.Equal(scene, Application.loadedLevelName);
            Play.Do("wait 0.1");
            Assert.Equal(next, Application.loadedLevelName);
        }
    }

    [Fact]
    public void AnyFirstSceneIsSentToTheSplash()
    {
        Play.Open();
        Player.Reset();
        Player.Start("Garage");
        Player.Frame();
        Assert.Equal("splashscene1", Application.loadedLevelName);
    }
}
