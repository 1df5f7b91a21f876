using System;
using System.IO;
using StandIns;
using UnityEngine;
using Xunit;

/// <summary>
/// One game booted in this process, as the start boots it, shared by the tests that need it; its
/// PlayerPrefs file is a fresh temporary one.
/// </summary>
public sealed class BootedGame : IDisposable
{
    private readonly TimeServer timeServer = new TimeServer();

    public BootedGame()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
        GameConfig.ServerTimeUrl = timeServer.Url;
        Player.RegisterScene((int)SceneType.Main, Scenes.BuildMain);
        Scenes.BuildBoot();
        Wait(3);
    }

    /// <summary>
    /// Runs that many seconds of frames.
    /// </summary>
    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Player.RunFrame();
        }
    }

    public void Dispose()
    {
        timeServer.Dispose();
        File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
    }
}

[CollectionDefinition("booted game")]
public class BootedGameCollection : ICollectionFixture<BootedGame>
{
}
