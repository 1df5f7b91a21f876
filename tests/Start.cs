using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the start (host/) as its own process with its own PlayerPrefs file, feeds it commands and
/// gives back what it printed.
/// </summary>
public sealed class Start : IDisposable
{
    public string PrefsPath { get; } = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    public string Run(params string[] commands)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        info.Environment["PLAYERPREFS_PATH"] = PrefsPath;
        using (Process process = Process.Start(info))
        {
            process.StandardInput.Write(string.Join("\n", commands) + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    public void Dispose()
    {
        File.Delete(PrefsPath);
    }
}
