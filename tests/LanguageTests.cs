using System;
using System.IO;
using System.Text.Json;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Launches the start under a system locale (LC_ALL, which the child process inherits) and
    /// gives back what it printed.
    /// </summary>
    private static string Launch(Start start, string locale, params string[] commands)
    {
        string before = Environment.GetEnvironmentVariable("LC_ALL");
        Environment.SetEnvironmentVariable("LC_ALL", locale);
        try
        {
            return start.Run(commands);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", before);
        }
    }

    private static LanguageType Saved(Start start)
    {
        using (JsonDocument prefs = JsonDocument.Parse(File.ReadAllText(start.PrefsPath)))
        {
            return (LanguageType)prefs.RootElement.GetProperty("ints").GetProperty("NowLanguage").GetInt32();
        }
    }

    [Fact]
    public void TheFirstLaunchMapsTheSystemLanguageAndLaterOnesKeepIt()
    {
        using (Start start = new Start())
        {
            string output = Launch(start, "fr_FR.UTF-8", "wait 3", "show", "quit");
            Assert.Equal(LanguageType.French, Saved(start));
            // The level data's numbers are read in the invariant culture, not the French one.
            Assert.Contains("== MainUI ==", output);
            Assert.DoesNotContain("Exception", output);
            Launch(start, "zh_CN.UTF-8", "wait 0.1", "quit");
            Assert.Equal(LanguageType.French, Saved(start));
        }
        using (Start start = new Start())
        {
            // A language the game does not map gives English.
            Launch(start, "ko_KR.UTF-8", "wait 0.1", "quit");
            Assert.Equal(LanguageType.English, Saved(start));
        }
    }

    [Fact]
    public void UnderAGermanSystemTheLevelDataPlacesTheEnemies()
    {
        using (Start start = new Start())
        {
            string output = Launch(start, "de_DE.UTF-8", "wait 3", "show", "quit");
            Assert.Contains("obstacle ObsItem1(Clone) (0.00, 0.00, 6.50) Idle", output);
            Assert.Contains("obstacle ObsItem1(Clone) (3.00, 0.00, 14.50) Idle", output);
            Assert.Contains("obstacle ObsItem1(Clone) (3.00, 0.00, 15.50) Idle", output);
        }
    }
}
