using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player does: commands (separated by ';') on standard input,
/// the screen and the SDK's lines read back, PlayerPrefs read from the file it keeps.</summary>
public class Run
{
    public readonly string Out, Log;
    public readonly Dictionary<string, string> Prefs = new Dictionary<string, string>();

    public Run(string commands, string prefs = "", params string[] env)
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, prefs.Replace(' ', '\n'));
        ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            StandardOutputEncoding = Encoding.UTF8, StandardErrorEncoding = Encoding.UTF8
        };
        psi.Environment["PLAYERPREFS"] = file;
        foreach (string e in env) psi.Environment[e.Substring(0, e.IndexOf('='))] = e.Substring(e.IndexOf('=') + 1);
        using (Process p = Process.Start(psi))
        {
            var log = p.StandardError.ReadToEndAsync();
            p.StandardInput.Write(commands.Replace(';', '\n') + "\nquit\n");
            p.StandardInput.Close();
            Out = p.StandardOutput.ReadToEnd();
            Log = log.Result;
            p.WaitForExit();
        }
        foreach (string l in File.ReadAllLines(file)) Prefs[l.Substring(0, l.IndexOf(':'))] = l.Substring(l.IndexOf('=') + 1);
        File.Delete(file);
    }

    /// <summary>What the n-th command cmd printed.</summary>
    public string Reply(string cmd, int n = 0)
    {
        List<string> found = new List<string>();
        foreach (string s in Out.Split("\n> "))
            if (s == cmd || s.StartsWith(cmd + "\n")) found.Add(s.Substring(cmd.Length));
        return found[n];
    }

    /// <summary>The position that the n-th show printed for the world object at path.</summary>
    public float[] At(string path, int n = 0)
    {
        Match m = Regex.Match(Reply("show", n), Regex.Escape(path) + @" at \((-?[\d.]+), (-?[\d.]+)\)");
        return m.Success ? new[] { float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) } : null;
    }
}
