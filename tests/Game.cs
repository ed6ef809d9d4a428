// Runs the example as a player would: a fresh start of the game, its commands piped in, its output
// read back as one screen a command.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;

public static class Game
{
    public const string ToMenu = "click Melayu\nwait 0.6\n";

    public static string[] Play(string commands, string size = "1280 720", string prefs = null)
    {
        bool own = prefs == null;
        if (own)
        {
            prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        }
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\" " + size + " \"" + prefs + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        using (Process process = Process.Start(start))
        {
            System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
            process.StandardInput.Write(commands);
            process.StandardInput.Close();
            if (!process.WaitForExit(120000))
            {
                process.Kill();
            }
            if (own)
            {
                File.Delete(prefs);
            }
            return output.Result.Split("\n> ");
        }
    }

    /// <summary>The commands that go from the start to the categories with this many teams.</summary>
    public static string ToCategories(int teams) { return ToMenu + "click Play\nclick " + teams + "\n"; }

    public static string Repeat(string commands, int times) { return string.Concat(Enumerable.Repeat(commands, times)); }

    /// <summary>The text that an object shows on a screen, or null.</summary>
    public static string Text(string screen, string name)
    {
        string line = screen.Split('\n').FirstOrDefault(l => l.StartsWith("  " + name + ": text \""));
        return line == null ? null : line.Substring(name.Length + 10, line.Length - name.Length - 11).Replace("\\n", "\n");
    }

    public static bool Holds(ICollection list, string text) { return list.Cast<object>().Any(o => o.ToString() == text); }
}
