/*
 * Launches the game process through Start, with a prefs file that is either written by the test or
 * carried over, and checks the main menu's level strip, gold, settings and gun choice. Each Start
 * keeps one prefs file across its runs, so a later Run sees what an earlier one saved.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheLevelStripShowsTheCurrentGroupAndTheGold()
    {
        using (Start start = new Start())
        {
            // Level 3 is reached and the gold is 1234, which the gold label shows as 1.23K.
            File.WriteAllText(start.PrefsPath, "{\"ints\":{\"CurrLevel\":3},\"strings\":{\"Item_Gold\":\"1234\"}}");
            string output = start.Run("wait 3", "show", "quit");
            // Past levels use the _05 background and _06 point, and the current level uses _07.
            // Later levels use _09, the points from the current level on use _08, and level 5 ends
            // in a crown.
            string strip = string.Join("\n",
                "picLevelBg [U_zhujiemian_05]", "lblLevel: 1", "picPoint [U_zhujiemian_06]",
                "picLevelBg [U_zhujiemian_05]", "lblLevel: 2", "picPoint [U_zhujiemian_06]",
                "picLevelBg [U_zhujiemian_07]", "lblLevel: 3", "picPoint [U_zhujiemian_08]",
                "picLevelBg [U_zhujiemian_09]", "lblLevel: 4", "picPoint [U_zhujiemian_08]",
                "picLevelBg [U_zhujiemian_09]", "lblLevel: 5", "picCrown []", "lblGoldValue: 1.23K");
            Assert.Contains(strip, output);
            Assert.Single(Regex.Matches(output, "picCrown"));
        }
    }

    [Fact]
    public void TheSettingsPanelTogglesSoundAndVibrationAndKeepsThem()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 3", "click btnSetting", "wait 0.5", "show", "click btnSound", "click btnVibration", "show",
                "click btnSetting", "wait 0.1", "show", "wait 0.5", "show", "quit");
            // shows[1] runs from the first show through the clicks after it, so the BGM pause from
            // btnSound lands there.
            string[] shows = output.Split("== MainUI ==");
            Assert.Contains("picSoundOn []", shows[1]);
            Assert.Contains("picVibrationOn []", shows[1]);
            Assert.Contains("[audio] pause BGM", shows[1]);
            Assert.Contains("picSoundOff []", shows[2]);
            Assert.Contains("picVibrationOff []", shows[2]);
            Assert.Contains("button btnSound", shows[3]);
            // 0.1 s after the closing click btnSound is still shown; 0.6 s after, it is gone.
            Assert.DoesNotContain("button btnSound", shows[4]);

            output = start.Run("wait 3", "click btnSetting", "wait 0.5", "show", "click btnSound", "quit");
            // The saved sound-off switch keeps the boot from playing music, and the first click
            // after the show turns it back on.
            Assert.DoesNotContain("[audio] play BGM", output.Split("== MainUI ==")[0]);
            Assert.Contains("picSoundOff []", output);
            Assert.Contains("picVibrationOff []", output);
            Assert.Contains("[audio] play BGM", output.Split("== MainUI ==")[1]);
        }
    }

    [Fact]
    public void TheArrowsChooseAGunAndALockedGunCannotStart()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 3", "show", "click btnRight", "wait 0.5", "show", "click btnRight", "wait 0.5", "show", "quit");
            string[] shows = output.Split("== MainUI ==");
            // The first gun has no left arrow. The second needs level 2 and hides btnStartGame,
            // and the third needs level 4 and is the last.
            Assert.Contains("button btnLeft (disabled)", shows[1]);
            Assert.Contains("button btnStartGame", shows[1]);
            Assert.Contains("lblLock: 解锁关卡:2", shows[2]);
            Assert.DoesNotContain("btnStartGame", shows[2]);
            Assert.Contains("lblLock: 解锁关卡:4", shows[3]);
            Assert.Contains("button btnRight (disabled)", shows[3]);

            // Overwriting the prefs unlocks gun 2, and after it is chosen and started, the next
            // launch shows it with btnLeft enabled and no lock.
            File.WriteAllText(start.PrefsPath, "{\"ints\":{\"WeaponItemUnlockKey2\":1}}");
            start.Run("wait 3", "click btnRight", "wait 0.5", "click btnStartGame", "wait 0.5", "quit");
            output = start.Run("wait 3", "show", "quit");
            Assert.Contains("button btnLeft\n", output);
            Assert.DoesNotContain("lblLock", output);
        }
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        using (Start start = new Start())
        {
            // Wins level 1 by holding fire and takes the plain reward. Then it switches sound and
            // vibration off, moves to the second gun, starts, and pauses before quitting.
            start.Run("wait 3", "click btnStartGame", "down 540 960", "move 560 960", "wait 20", "up", "click btnNoThanks", "wait 1",
                "click btnSetting", "wait 0.5", "click btnSound", "click btnVibration", "click btnRight", "wait 0.5", "click btnStartGame",
                "wait 0.5", "pause", "quit");
            string saved = File.ReadAllText(start.PrefsPath);
            Assert.Contains("\"OffLineTimeKey\"", saved);
            // The saved language entry is kept to check that the next launch leaves it unchanged.
            string language = Regex.Match(saved, "\"NowLanguage\": \\d+").Value;

            string output = start.Run("wait 3", "click btnSetting", "wait 0.5", "show", "quit");
            Assert.Contains("picLevelBg [U_zhujiemian_07]\nlblLevel: 2", output);
            Assert.Contains("lblGoldValue: 1.00K", output);
            Assert.Contains("button btnLeft\n", output);
            Assert.DoesNotContain("lblLock", output);
            Assert.Contains("picSoundOff []", output);
            Assert.Contains("picVibrationOff []", output);
            Assert.DoesNotContain("[audio] play", output);
            Assert.Contains(language, File.ReadAllText(start.PrefsPath));
        }
    }
}
