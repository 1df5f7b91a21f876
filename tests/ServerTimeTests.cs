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
    /// The server's answer as GameTool reads it: its Unix time less 8 hours.
    /// </summary>
    private static long ServerNow()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 8 * 3600;
    }

    private void Refresh(string url, Func<long> expected)
    {
        GameConfig.ServerTimeUrl = url;
        GameTool.GetServetTime();
        Until(expected);
    }

    /// <summary>
    /// Runs frames until GetTime is near the expected clock; the request is real, so this also
    /// waits on the wall clock.
    /// </summary>
    private void Until(Func<long> expected)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (Math.Abs(GameTool.GetTime() - expected()) > 3 && watch.Elapsed.TotalSeconds < 5)
        {
            game.Wait(0.02f);
            Thread.Sleep(5);
        }
        Assert.InRange(GameTool.GetTime(), expected() - 3, expected() + 3);
    }

    [Fact]
    public void TimeFollowsTheServerAndGameTimeOrTheDeviceClock()
    {
        string url = GameConfig.ServerTimeUrl;
        // The boot's own request may still be on its way.
        Until(ServerNow);
        double versionTime = GameApp.GetVersionTime();
        // The boot set the version time from the server's answer.
        Assert.InRange(versionTime, ServerNow() - 3600, ServerNow() + 1);

        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string closed = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        try
        {
            Refresh(closed, DeviceNow);
            // The version time is set once: the device clock does not replace it.
            Assert.Equal(versionTime, GameApp.GetVersionTime());
            Refresh(url, ServerNow);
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
