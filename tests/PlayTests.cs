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
            string output = start.Run("wait 3", "click btnStartGame", "wait 20", "show", "quit");
            Assert.Contains("lblResult: 失败", output);
            Assert.DoesNotContain("one-shot Shot", output);
        }
    }
}
