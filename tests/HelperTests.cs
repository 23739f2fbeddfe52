/*
 * Drives three scenes through the Play helper and checks small scene behaviours: drag input moving
 * a scroll panel, a tyre spinning and a camera copying the main camera's rotation, and distance
 * reporting plus a walker's movement in FreeRide.
 */
using UnityEngine;
using Xunit;

public class HelperTests
{
    [Fact]
    public void SceneHelpersMoveTurnMeasureAndShow()
    {
        Play.Open("Home");
        RectTransform scroll = Play.Get<RectTransform>("ScrollPanel");
        Play.Do("drag -5");
        Assert.Equal(-350f, scroll.anchoredPosition.x);
        Play.Do("drag 3");
        // A drag of +3 moves the panel from -350 to -320, so each drag step is worth ten units.
        Assert.Equal(-320f, scroll.anchoredPosition.x);
        // Two drags of -400 would go far past -599, so the expected -599 shows the position being
        // held at a limit.
        Play.Do("drag -400", "drag -400", "wait 0.02");
        Assert.Equal(-599f, scroll.anchoredPosition.x);

        Play.Open("Level1");
        Assert.Equal("1", Play.Text("TimeScaleText"));
        Transform wheel = Play.Find("Wheel_RL1F").transform;
        Play.Get<TyreRotate>("Wheel_RL1F").enabled = true;
        Play.Do("wait 0.1");
        Assert.NotEqual(Quaternion.identity, wheel.rotation);
        Play.Find("RCCMainCamera").transform.rotation = Quaternion.Euler(0, 90, 0);
        Play.Do("wait 0.02");
        Assert.Equal(Quaternion.Euler(0, 90, 0), Play.Find("Camera1").transform.rotation);

        Play.Open("FreeRide");
        Play.Do("move FreeRideCar 0 3 4");
        // The move of (0, 3, 4) is a 3-4-5 triangle, so the printed total distance starts with 5.
        Assert.Contains("Total Distance... 5", Play.Said());
        Vector3 walker = Play.Find("Walker").transform.position;
        Play.Do("wait 0.1");
        Assert.Equal(new Vector3(walker.x, 5, walker.z + 5), Play.Find("Walker").transform.position);
    }
}
