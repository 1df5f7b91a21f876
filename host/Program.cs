using System;
using System.Globalization;
using StandIns;
using UnityEngine;

/// <summary>
/// The start: does what the Unity player does for this game. It starts the time-server stand-in,
/// builds the boot scene, registers the main scene and runs frames between the commands read from
/// standard input; the end of input quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        using (TimeServer timeServer = new TimeServer())
        {
            GameConfig.ServerTimeUrl = timeServer.Url;
            Player.RegisterScene((int)SceneType.Main, Scenes.BuildMain);
            Scenes.BuildBoot();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                {
                    return 0;
                }
            }
            Player.SendToAll("OnApplicationQuit");
        }
        return 0;
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Player.RunFrame();
        }
    }

    /// <summary>
    /// Runs one command; false ends the start.
    /// </summary>
    private static bool Run(string[] words)
    {
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "wait":
                Frames((int)Math.Round(Number(words[1]) / Time.deltaTime));
                break;
            case "click":
                Screen.Click(words[1]);
                break;
            case "down":
                Input.TouchDown(new Vector2(Number(words[1]), Number(words[2])));
                Frames(1);
                break;
            case "move":
                Input.TouchMove(new Vector2(Number(words[1]), Number(words[2])));
                Frames(1);
                break;
            case "up":
                Input.TouchUp();
                Frames(1);
                break;
            case "show":
                Screen.Show();
                break;
            case "pause":
                Player.SendToAll("OnApplicationPause", true);
                break;
            case "resume":
                Player.SendToAll("OnApplicationPause", false);
                break;
            case "quit":
                Player.SendToAll("OnApplicationQuit");
                return false;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        return true;
    }
}
