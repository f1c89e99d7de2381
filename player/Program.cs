// The start: does the host's part for the game's scripts. It sets the platform and the folders,
// registers the level builders, reads the scripted input, loads a level and runs frames on the
// simulated clock, printing one line per event.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Without options the player loads level 0 on desktop, with no input, for 60 seconds. Data
        // goes in ~/.etudes and the server is port 8000 on the local machine.
        string level = "0", platform = "desktop", input = null;
        string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".etudes");
        string server = "http://127.0.0.1:8000";
        float seconds = 60;
        // Options come in name/value pairs, and an unknown name exits with 2 at once. With an odd
        // count the last argument has no value; it is never read and is caught by the check below.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--level": level = value; break;
                case "--platform": platform = value; break;
                case "--input": input = value; break;
                // Invariant culture makes "1.5" parse the same in any locale. A bad number throws
                // here.
                case "--seconds": seconds = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "--data": data = value; break;
                case "--server": server = value.TrimEnd('/'); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        if (args.Length % 2 != 0)
        {
            Console.Error.WriteLine("usage: player [--level N|NAME] [--platform NAME] [--input FILE] [--seconds N] [--data DIR] [--server URL]");
            return 2;
        }

        // Set before any game code runs: Config reads the data folder when it is first used.
        Application.platform = platform == "desktop" ? RuntimePlatform.LinuxPlayer : Enum.Parse<RuntimePlatform>(platform, true);
        // "desktop" maps to LinuxPlayer, and other names are parsed ignoring case, so "android"
        // gives Android while an unknown name throws. Android and iPhone get a portrait 720x1280
        // screen; others keep 1280x800.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Screen.width = 720;
            Screen.height = 1280;
        }
        // Creates the folder if missing and stores its absolute path before any game code reads
        // it.
        Directory.CreateDirectory(data);
        Application.persistentDataPath = Path.GetFullPath(data);
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Levels.Server = server;
        Host.Redirect("http://127.0.0.1/", server + "/");
        // Registered after Server is set, and before the input script, so the level exists when
        // Load runs.
        Levels.Register();
        if (input != null) Script.Read(input);
        Host.Watch(Application.persistentDataPath);
        Host.Watch(Directory.GetCurrentDirectory());
        Host.Log("start: platform " + Application.platform + ", data " + Application.persistentDataPath + ", server " + server);
        // The level may be given as a number or a registered name.
        Host.Load(level);
        Host.Run(seconds);
        return 0;
    }
}

/// <summary>
/// The input file: one event a line, "SECONDS VERB ARGS"; blank lines and lines starting with #
/// are skipped.
/// </summary>
public static class Script
{
    public static void Read(string file)
    {
        // For example, "2.5 click 640 400" clicks the point (640, 400) at 2.5 s, and "3 click
        // Monitor" clicks by name.
        foreach (string raw in File.ReadAllLines(file))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // At most three parts, so rest keeps its inner spaces, such as a whole phrase for
            // press.
            string[] parts = line.Split(' ', 3);
            float time = F(parts[0]);
            string verb = parts.Length > 1 ? parts[1] : "";
            string rest = parts.Length > 2 ? parts[2] : "";
            string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Each action reads its arguments only when it runs. A missing or bad number throws at
            // that event's time, while an unknown verb or bad time throws now.
            Action action;
            switch (verb)
            {
                case "press": action = () => Host.Press(rest); break;
                case "slide": action = () => Host.Slide(F(a[0])); break;
                case "scroll": action = () => Host.Scroll(F(a[0])); break;
                case "show": action = Host.Show; break;
                case "click": action = () => { if (a.Length == 2) Host.Click(new Vector2(F(a[0]), F(a[1]))); else Host.Click(rest); }; break;
                // Two arguments are a point; anything else is a tag looked up with PointOf. If
                // nothing is found, only a log line results.
                case "tap": action = () => { Vector2? p = a.Length == 2 ? new Vector2(F(a[0]), F(a[1])) : Host.PointOf(rest); if (p != null) Host.Tap(p.Value); else Host.Log("tap: nothing tagged " + rest + " in view"); }; break;
                case "drag": action = () => Host.Drag(new Vector2(F(a[0]), F(a[1])), F(a[2])); break;
                case "pinch": action = () => Host.Pinch(F(a[0])); break;
                default: throw new FormatException("unknown verb in: " + line);
            }
            // Every event is queued before the level loads; the clock runs later in Host.Run.
            Host.At(time, action);
        }
    }

    private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
