/*
 * Launches the game through Start and prints its screen after 0.1 s and again 3 s later, then
 * checks that the loading bar gives way to the main menu with music, levels 1 to 5, zero gold and
 * the start button.
 */
using Xunit;

public class BootTests
{
    [Fact]
    public void TheStartBootsToTheMainMenu()
    {
        using (Start start = new Start())
        {
            string output = start.Run("wait 0.1", "show", "wait 3", "show", "quit");
            Assert.Matches(@"== LoadSceneUI ==\npicSlider \[\]\nlblSlider: \(\d+%\)", output);
            Assert.Contains("[audio] play BGM", output);
            Assert.Contains("== MainUI ==", output);
            for (int level = 1; level <= 5; level++)
            {
                Assert.Contains("lblLevel: " + level, output);
            }
            Assert.Contains("lblGoldValue: 0", output);
            Assert.Contains("button btnStartGame", output);
            Assert.DoesNotContain("Exception", output);
        }
    }
}
