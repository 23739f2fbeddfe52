using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part and no more. It opens the first scene from the build
/// list (0 unless named), then reads one typed command a line and, for each but show and wait, runs
/// one frame. Arguments: [SCENE] [--channel TEST|HUAWEI|OPPO|VIVO|HUAWEI_BANHAO|HUAWEI_HAIWAI].
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        object first = 0;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--channel")
                BuildList.Channel = Enum.Parse<Constant.QuDaoType>(args[++i]);
            else
                first = Scene(args[i]);
        }
        BuildList.Use();
        Player.Start(first);
        string line;
        while (!Player.Quit && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            try
            {
                Command(Words(line));
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentOutOfRangeException || e is FormatException || e is NullReferenceException)
            {
                Console.WriteLine("Bad command: " + line);
            }
        }
    }

    /// <summary>Does what the player would have done, then runs a frame (not after show or wait).</summary>
    public static void Command(IList<string> w)
    {
        if (w.Count == 0)
            return;
        switch (w[0])
        {
            case "show":
                Player.Show();
                return;
            case "wait":
                Player.Run(Number(w[1]));
                return;
            case "load":
                Player.Load(Scene(w[1]));
                break;
            case "key":
                Player.Type(w[1] == "escape" ? KeyCode.Escape : KeyCode.None);
                break;
            case "drag":
                Player.Drag(Number(w[1]));
                break;
            case "click":
            case "text":
            case "move":
            case "enter":
            case "stay":
            case "exit":
            case "hit":
                GameObject target = GameObject.Find(w[1]);
                GameObject other = w[0] == "click" || w[0] == "text" || w[0] == "move" ? target : GameObject.Find(w[2]);
                if (target == null || other == null)
                {
                    Console.WriteLine("No active object named " + (target == null ? w[1] : w[2]));
                    return;
                }
                if (w[0] == "click" && !Player.Click(target, w[2], w.Count > 3 ? w[3] : null))
                    Console.WriteLine("No script on " + w[1] + " has a method " + w[2]);
                else if (w[0] == "text")
                    target.GetComponent<Text>().text = w[2];
                else if (w[0] == "move")
                    target.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
                else if (w[0] != "click")
                    Player.Contact(w[0] == "hit" ? null : char.ToUpper(w[0][0]) + w[0].Substring(1), target, other);
                break;
            default:
                Console.WriteLine("Unknown command: " + w[0]);
                return;
        }
        Player.Frame();
    }

    /// <summary>Splits a line into words; "double quotes" hold a name with spaces.</summary>
    public static List<string> Words(string line)
    {
        return line.Split('"').SelectMany((part, i) => i % 2 == 1 ? new[] { part } : part.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToList();
    }

    static object Scene(string name)
    {
        return int.TryParse(name, out int index) ? index : name;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
