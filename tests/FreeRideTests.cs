/*
 * Drives the FreeRide scene through contacts of the car with its markers and through the escape
 * key.
 */
using UnityEngine;
using Xunit;

public class FreeRideTests
{
    [Fact]
    public void SlidesFollowTheCarAndTheGroundRestarts()
    {
        Play.Open("FreeRide");
        // Passing NextCol lays a cloned slide 200 ahead; the first slide is still there at 19.9
        // seconds and gone at 20.
        Play.Do("enter FreeRideCar NextCol");
        Assert.Equal(new Vector3(0, 0, 200), Play.Find("FreeRideSlide(Clone)").transform.position);
        Play.Do("wait 19.9");
        Assert.NotNull(Play.Find("FreeRideSlide"));
        Play.Do("wait 0.1");
        Assert.Null(Play.Find("FreeRideSlide"));
        Play.Do("wait 5", "enter FreeRideCar NextCol");
        Assert.Equal(new Vector3(0, 0, 600), Play.Find("LastPoint").transform.position);
        Play.Do("enter FreeRideCar Ground");
        Assert.NotNull(Play.Find("FreeRideSlide"));
        Assert.Null(Play.Find("FreeRideSlide(Clone)"));
    }

    [Fact]
    public void EndMarkerShowsThePracticePanel()
    {
        Play.Open("FreeRide");
        Play.Do("key escape");
        Assert.NotNull(Play.Find("PausePanel"));
        // Escape again unpauses first, since the player drops contacts while timeScale is 0.
        Play.Do("key escape", "enter FreeRideCar end");
        Assert.NotNull(Play.Find("PracticePanel"));
        Assert.Equal(0, Time.timeScale);
        // With the practice panel up, escape opens no pause panel; its next button loads Garage
        // and sets timeScale back to 1.
        Play.Do("key escape");
        Assert.Null(Play.Find("PausePanel"));
        Play.Do("click Manager practiceNextButton");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }
}
