using System;
using System.IO;
using System.Text.Json;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Launches the start under a system locale (LC_ALL, which the child process inherits) and
    /// gives back the language it saved.
    /// </summary>
    private static LanguageType Launch(Start start, string locale)
    {
        string before = Environment.GetEnvironmentVariable("LC_ALL");
        Environment.SetEnvironmentVariable("LC_ALL", locale);
        try
        {
            start.Run("wait 0.1", "quit");
        }
        finally
        {
            Environment.SetEnvironmentVariable("LC_ALL", before);
        }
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
            Assert.Equal(LanguageType.Japanese, Launch(start, "ja_JP.UTF-8"));
            Assert.Equal(LanguageType.Japanese, Launch(start, "zh_CN.UTF-8"));
        }
        using (Start start = new Start())
        {
            // A language the game does not map gives English.
            Assert.Equal(LanguageType.English, Launch(start, "ko_KR.UTF-8"));
        }
    }
}
