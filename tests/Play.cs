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

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }
}
