/*
 * Plays whole levels in the game process. Holding fire on the enemies wins with the shot sound,
 * while never firing lets an enemy reach the player and loses.
 */
using Xunit;

public class PlayTests
{
    [Fact]
    public void HoldingFireOnTheEnemiesClearsTheLevel()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 3", "click btnStartGame", "down 540 960", "move 560 960", "wait 20", "up", "show", "quit");
            Assert.Contains("[audio] one-shot Shot", output);
            Assert.Contains("== GameResultUI ==", output);
            Assert.Contains("lblResult: 成功", output);
            Assert.DoesNotContain("Exception", output);
        }
    }

    [Fact]
    public void AnEnemyThatReachesThePlayerEndsTheGame()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 3", "click btnStartGame", "wait 1", "show", "wait 1", "show", "wait 18", "show", "quit");
            // Each show prints a player line, so shows[1] is the screen after 1 s and shows[2] the
            // one after 2 s.
            string[] shows = output.Split("player ");
            Assert.Contains("obstacle ObsItem1(Clone) (0.00, 0.00, 5.00) Move", shows[1]);
            Assert.Contains("obstacle ObsItem1(Clone) (3.00, 0.00, 14.50) Idle", shows[1]);
            // By 2 s the near enemy has left z 5, while the far one still idles.
            Assert.DoesNotContain("(0.00, 0.00, 5.00)", shows[2]);
            Assert.Contains("obstacle ObsItem1(Clone) (3.00, 0.00, 14.50) Idle", shows[2]);
            Assert.Contains("lblResult: 失败", output);
            Assert.DoesNotContain("one-shot Shot", output);
        }
    }
}
