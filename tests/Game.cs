using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the host in-process, as a fresh launch: the game, the stand-ins and the host are loaded into a
/// context of their own, so that no static state passes from one run to the next. Returns what it printed.
/// </summary>
public static class Game
{
    private static readonly string Dir = Path.GetDirectoryName(typeof(Game).Assembly.Location);

    private class Launch : AssemblyLoadContext
    {
        public Launch() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(Dir, name.Name + ".dll");
            return name.Name is "Host" or "Assembly-CSharp" or "UnityEngine" ? LoadFromAssemblyPath(path) : null;
        }
    }

    public static string Run(params string[] commands)
    {
        var context = new Launch();
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Type program = context.LoadFromAssemblyName(new AssemblyName("Host")).GetType("Program");
            program.GetMethod("Run").Invoke(null, new object[] { new StringReader(string.Join("\n", commands)) });
        }
        finally
        {
            Console.SetOut(console);
            context.Unload();
        }
        return output.ToString();
    }

    /// <summary>What the last command that starts with the prefix printed, up to the next command.</summary>
    public static string Of(this string output, string command)
    {
        string[] lines = output.Split('\n');
        int start = Array.FindLastIndex(lines, l => l == "> " + command || l.StartsWith("> " + command + " "));
        if (start < 0) return "";
        int end = Array.FindIndex(lines, start + 1, l => l.StartsWith("> "));
        return string.Join("\n", lines, start + 1, (end < 0 ? lines.Length : end) - start - 1);
    }

    /// <summary>What each show printed, in order.</summary>
    public static string[] Shows(this string output)
    {
        return output.Split("\n> show\n").Skip(1).Select(b => b.Split("\n> ")[0]).ToArray();
    }

    /// <summary>The line that names the object: in the last show of a run's output, or in one show's screen.</summary>
    public static string Line(this string output, string name)
    {
        string screen = output.Contains("\n> show") ? output.Of("show") : output;
        foreach (string line in screen.Split('\n'))
        {
            string trimmed = line.TrimStart();
            if (trimmed == name || trimmed.StartsWith(name + " ")) return trimmed;
        }
        return null;
    }

    /// <summary>What the run printed after the last line that contains the marker.</summary>
    public static string After(this string output, string marker)
    {
        int i = output.LastIndexOf(marker, StringComparison.Ordinal);
        return i < 0 ? "" : output.Substring(i + marker.Length);
    }
}
