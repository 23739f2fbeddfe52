/*
 * Checks that calls to the Android side, seen as said lines starting with "Android:", happen only
 * on the channel each belongs to. Each test opens a scene with Play.Open, drives it with Play.Do
 * and reads the output with Play.Said.
 */
using System;
using UnityEngine;
using Xunit;
using Channel = Constant.QuDaoType;

public class ChannelTests
{
    [Fact]
    public void StateReportsAndTheLoadingAdReachTheActivityOnTheirChannel()
    {
        // On VIVO, state 1 is reported after two seconds, the Loading scene asks for the insert ad
        // with 0, and two seconds later state 2 follows.
        Play.Open(null, Channel.VIVO);
        Play.Do("wait 2");
        Assert.Contains("Android: changeState(1)", Play.Said());
        Play.Do("load Loading", "wait 2");
        Assert.Contains("Android: openInsert(0)", Play.Said());
        Play.Do("wait 2");
        Assert.Contains("Android: changeState(2)", Play.Said());
        // The same path on TEST, even on into End and Level1, must not reach Android at all.
        Play.Open(null, Channel.TEST);
        Play.Do("wait 2", "load Loading", "wait 4", "load End", "load Level1");
        Assert.DoesNotContain("Android:", Play.Said());
    }

    [Fact]
    public void EachGatedCallActsOnlyOnItsChannel()
    {
        Play.Open();
        Constant constant = Constant.instance;
        // Each call is paired with the one channel on which it may reach Android.
        var calls = new (Action, Channel)[]
        {
            (() => constant.openInsert(), Channel.HUAWEI), (() => constant.openInsertVO(), Channel.VIVO),
            (() => constant.openInsertOP(), Channel.OPPO), (() => constant.destroyBanner(), Channel.OPPO),
            (() => constant.budan(), Channel.HUAWEI_BANHAO), (() => constant.pay(3), Channel.HUAWEI_BANHAO),
            (() => constant.changeState(2), Channel.VIVO), (() => constant.changeStateOP(2), Channel.OPPO),
        };
        foreach (var (call, own) in calls)
        {
            foreach (Channel channel in Enum.GetValues<Channel>())
            {
                constant.qudao = channel;
                // Drops earlier output so the check below sees only this call's lines.
                Play.Said();
                call();
                // Passes only when Android was reached on the paired channel and on no other
                // channel value.
                Assert.True(Play.Said().Contains("Android:") == (channel == own), own + " call on " + channel);
            }
        }
    }

    [Fact]
    public void WithVideosOffTheRewardIsGrantedAtOnce()
    {
        Play.Open("Garage");
        // ShowVideo is static, so the finally puts it back for the tests that follow.
        Constant.ShowVideo = false;
        try
        {
            Play.Do("click StoreManager Rewardbtn");
        }
        finally
        {
            Constant.ShowVideo = true;
        }
        Assert.DoesNotContain("Android:", Play.Said());
        Assert.Equal(10000, PlayerPrefs.GetInt("UserEarnedCash"));
    }
}
