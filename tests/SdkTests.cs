/*
 * Drives SDKManager's ad and event calls with the console captured, then checks the "[sdk]" lines
 * it printed and that the reward callback ran once. The test changes static flags on GameConfig
 * and UnityActivity, so it saves them first and restores them in finally.
 */
using System;
using System.IO;
using System.Linq;
using LoopCoreTools;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in one collection one after another, so these static changes don't overlap
/// other booted-game tests.
/// </summary>
[Collection("booted game")]
public class SdkTests
{
    private readonly BootedGame game;

    public SdkTests(BootedGame game)
    {
        this.game = game;
    }

    [Fact]
    public void AdsAndEventsGoThroughTheAndroidSide()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        bool open = GameConfig.IsInsertVideoOpen;
        int openNum = GameConfig.InsertOpenNum;
        // The played-games count sets the interstitial threshold: InsertOpenNum equal to it
        // passes, one more fails.
        int games = (int)PlayerInfo.getInstance.GetItemType(ItemType.GameTotal);
        int paid = 0;
        Console.SetOut(output);
        try
        {
            // Not watched (the stand-in's own answer), then watched.
            SDKManager.ShowVideo(ADTrigger.InsertVideo, () => paid++);
            // Running frames lets the ad result arrive before the watched flag changes.
            game.Wait(0.1f);
            UnityActivity.AdWatched = true;
            SDKManager.ShowVideo(ADTrigger.InsertVideo, () => paid++);
            game.Wait(0.1f);
            UnityActivity.AdWatched = false;

            // Interstitials: switched off unless forced, then only once enough games were played.
            GameConfig.InsertOpenNum = games;
            GameConfig.IsInsertVideoOpen = false;
            SDKManager.ShowInsertVideo();
            // Of the four ShowInsertVideo calls, only this forced one and the call after enabling
            // print a Click/Fail pair.
            SDKManager.ShowInsertVideo(true);
            game.Wait(0.1f);
            GameConfig.IsInsertVideoOpen = true;
            SDKManager.ShowInsertVideo();
            game.Wait(0.1f);
            GameConfig.InsertOpenNum = games + 1;
            SDKManager.ShowInsertVideo();

            Assert.False(SDKManager.IsEnabledAd(ADTrigger.InsertVideo));
            UnityActivity.AdEnabled = true;
            Assert.True(SDKManager.IsEnabledAd(ADTrigger.InsertVideo));

            SDKManager.LogEvent("Level_Start", "3");
            // The repeated "level" key keeps its first position but takes the later value, giving
            // {level=4, gold=100}.
            SDKManager.LogEvent("Result", new LogEventParams("level", "3"), new LogEventParams("gold", "100"), new LogEventParams("level", "4"));
        }
        finally
        {
            Console.SetOut(console);
            UnityActivity.AdWatched = false;
            UnityActivity.AdEnabled = false;
            GameConfig.IsInsertVideoOpen = open;
            GameConfig.InsertOpenNum = openNum;
        }
        // TrimEnd strips a trailing '\r' left by Windows line endings.
        string[] sdk = output.ToString().Split('\n').Where(l => l.StartsWith("[sdk]")).Select(l => l.TrimEnd()).ToArray();
        Assert.Equal(new[]
        {
            "[sdk] InsertVideo_Click", "[sdk] InsertVideo_Fail",
            "[sdk] InsertVideo_Click", "[sdk] InsertVideo_Complete",
            "[sdk] InsertVideo_Click", "[sdk] InsertVideo_Fail",
            "[sdk] InsertVideo_Click", "[sdk] InsertVideo_Fail",
            "[sdk] Level_Start 3",
            "[sdk] Result {level=4, gold=100}"
        }, sdk);
        // Only the watched video pays out.
        Assert.Equal(1, paid);
    }
}
