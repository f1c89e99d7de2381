// Test helpers: run the start program on an input script, serve the info server's files from inside
// the test run, and run frames of the engine stand-in in this process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Player
{
    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "etudes-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Runs the player with the input script and the options; returns what it printed.</summary>
    public static string RunIn(string data, string input, params string[] options)
    {
        string script = Path.Combine(data, "input.txt");
        File.WriteAllText(script, input);
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, WorkingDirectory = data };
        foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "player.dll"), "--data", data, "--input", script }) psi.ArgumentList.Add(a);
        foreach (string o in options) psi.ArgumentList.Add(o);
        using (Process p = Process.Start(psi))
        {
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.DoesNotContain("exception", output);
            return output;
        }
    }

    public static string Run(string input, params string[] options) { return RunIn(NewFolder(), input, options); }

    /// <summary>Asserts that the output holds each text, in that order.</summary>
    public static void InOrder(string output, params string[] texts)
    {
        int from = 0;
        foreach (string t in texts)
        {
            int at = output.IndexOf(t, from, StringComparison.Ordinal);
            Assert.True(at >= 0, "missing, in order: " + t + "\n" + output);
            from = at + t.Length;
        }
    }
}

/// <summary>A web server on this machine for the duration of a test, serving the files of stubs/InfoServer, or other replies, by path.</summary>
public sealed class InfoServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly string Url;
    public readonly Dictionary<string, string> Files = new Dictionary<string, string>();

    public InfoServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Url + "/");
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/InfoServer")))
            Files["/" + Path.GetFileName(file)] = File.ReadAllText(file);
        listener.Start();
        Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext c;
            try { c = await listener.GetContextAsync(); } catch { return; }
            byte[] body = Files.TryGetValue(c.Request.Url.AbsolutePath, out string text) ? Encoding.UTF8.GetBytes(text) : new byte[0];
            c.Response.StatusCode = Files.ContainsKey(c.Request.Url.AbsolutePath) ? 200 : 404;
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }
    }

    public void Dispose() { listener.Close(); }
}

/// <summary>Runs the engine stand-in in this process on empty levels, for the rules' tests.</summary>
public static class Engine
{
    public static readonly StringWriter Log = new StringWriter();

    static Engine()
    {
        Host.Output = Log;
        Application.persistentDataPath = Player.NewFolder();
        for (int i = 0; i <= 11; i++) Host.RegisterLevel(i, "level " + i, () => { });
    }

    public static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(); }

    public static void Load(int level) { Host.Load(level.ToString()); }
}
