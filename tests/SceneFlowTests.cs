using UnityEngine;
using Xunit;

public class SceneFlowTests
{
    [Fact]
    public void SplashOpensHomeAfterTwoSeconds()
    {
        Play.Open();
        Play.Do("wait 1.9");
        Assert.Equal("splashscene1", Application.loadedLevelName);
        Play.Do("wait 0.1");
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.NotNull(Play.Find("RewardNode"));
    }
}
