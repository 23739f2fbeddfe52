using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does and types its commands; the engine's state is static.</summary>
static class Play
{
    public static StringWriter Output;

    /// <summary>A fresh start in splashscene1 on the channel, then, if named, a load of the scene.</summary>
    public static void Open(string scene = null, Constant.QuDaoType channel = Constant.QuDaoType.TEST)
    {
        Player.Reset();
        StoreManager.gameMode = null;
        StoreManager.currentItem = 0;
        UIController.fromNextButton = false;
        PlayerCarExtraEffects.NosStat = false;
        typeof(LocalizationManager).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Output = new StringWriter();
        Console.SetOut(Output);
        BuildList.Channel = channel;
        BuildList.Use();
        Player.Start(0);
        Player.Frame();
        if (scene != null)
            Do("load " + scene);
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Program.Command(Program.Words(line));
    }

    /// <summary>What the game printed since the last call.</summary>
    public static string Said()
    {
        string text = Output.ToString();
        Output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>A race level with the opponents past checkpoint 1 and the player past 1 and 2, so the
    /// player leads with 3 overtakes.</summary>
    public static void Lead(string level, string mode)
    {
        Open(level);
        StoreManager.gameMode = mode;
        Do("enter Opponent1 1", "enter Opponent2 1", "enter Opponent3 1", "enter PlayerCar 1", "enter PlayerCar 2");
    }

    public static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }
}
