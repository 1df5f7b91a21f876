using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[Collection("booted game")]
public class ServerTimeTests
{
    private readonly BootedGame game;

    public ServerTimeTests(BootedGame game)
    {
        this.game = game;
    }

    private static long DeviceNow()
    {
        return (DateTime.Now.Ticks - 621355968000000000) / 10000000;
    }

    /// <summary>
    /// How far GetTime is ahead of the device clock. On the server's clock it grows with the game
    /// time, which runs ahead of the wall clock here; on the device clock it is 0.
    /// </summary>
    private static long Ahead()
    {
        return GameTool.GetTime() - DeviceNow();
    }

    /// <summary>
    /// Runs frames until the condition holds; the request is real, so this also waits on the wall
    /// clock.
    /// </summary>
    private void Until(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.Elapsed.TotalSeconds < 5)
        {
            game.Wait(0.1f);
            Thread.Sleep(5);
        }
        Assert.True(condition());
    }

    private void Refresh(string url, Func<bool> answered)
    {
        GameConfig.ServerTimeUrl = url;
        GameTool.GetServetTime();
        Until(answered);
    }

    [Fact]
    public void TimeFollowsTheServerAndGameTimeOrTheDeviceClock()
    {
        string url = GameConfig.ServerTimeUrl;
        // The boot's answer is read in the device's zone, and game time runs on from it.
        Until(() => Ahead() >= 5);
        double versionTime = GameApp.GetVersionTime();
        // The boot set the version time from the server's answer.
        Assert.InRange(versionTime, DeviceNow() - 3600, DeviceNow() + 1);

        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string closed = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        try
        {
            Refresh(closed, () => Ahead() <= 0);
            Assert.InRange(Ahead(), -1, 0);
            // The version time is set once: the device clock does not replace it.
            Assert.Equal(versionTime, GameApp.GetVersionTime());
            Refresh(url, () => Ahead() >= 2);
            // From here the clock is the server's answer plus game time, not the device's.
            long time = GameTool.GetTime();
            double gameTime = GameApp.GameTime;
            game.Wait(3);
            double passed = GameApp.GameTime - gameTime;
            Assert.True(passed >= 2);
            Assert.Equal(time + (long)passed, GameTool.GetTime());
        }
        finally
        {
            GameConfig.ServerTimeUrl = url;
        }
    }
}
