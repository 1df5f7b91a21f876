using System.Text.RegularExpressions;
using Xunit;

public class ResultTests
{
    [Fact]
    public void AWinPaysTheVideoMultiplierAndMovesToTheNextLevel()
    {
        using (Start start = new Start())
        {
            // Fire is let go as the player lands at the second point: one enemy is pushed out of
            // its hold zone, the player jumps on, and the level ends with that enemy still alive.
            string output = start.Run("wait 3", "click btnStartGame", "down 540 960", "move 560 960", "wait 11.86", "up",
                "wait 12", "show", "click btnVideo", "wait 1", "show", "click btnRight", "wait 0.5", "show", "quit");
            string[] shows = output.Split("== ");
            Assert.Contains("lblLevel: 关卡1\nlblResult: 成功\n", shows[1]);
            Assert.Contains("lblGold: +1.00K", shows[1]);
            int m = int.Parse(Regex.Match(shows[1], "lblM: (\\d)倍").Groups[1].Value);
            Assert.InRange(m, 2, 7);
            Assert.Contains("lblGoldValue: " + m + ".00K", shows[2]);
            Assert.Contains("picLevelBg [U_zhujiemian_05]\nlblLevel: 1", shows[2]);
            Assert.Contains("picLevelBg [U_zhujiemian_07]\nlblLevel: 2", shows[2]);
            // Lvl2 comes up with all six of its enemies.
            Assert.Equal(6, Regex.Matches(shows[2], "obstacle ObsItem1").Count);
            Assert.Contains("button btnStartGame", shows[3]);
            Assert.DoesNotContain("lblLock", shows[3]);
        }
    }

    [Fact]
    public void ALossKeepsTheLevelAndPaysOnlyWithNoThanks()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 3", "click btnStartGame", "wait 20", "show", "click btnCollect", "wait 1", "show",
                "click btnStartGame", "wait 20", "click btnNoThanks", "wait 1", "show", "quit");
            string[] shows = output.Split("== ");
            Assert.Contains("lblResult: 失败", shows[1]);
            Assert.Contains("lblGold: +100", shows[1]);
            Assert.Contains("lblGoldValue: 0", shows[2]);
            Assert.Contains("picLevelBg [U_zhujiemian_07]\nlblLevel: 1", shows[2]);
            Assert.Contains("lblGoldValue: 100", shows[3]);
            Assert.Contains("picLevelBg [U_zhujiemian_07]\nlblLevel: 1", shows[3]);
        }
    }
}
