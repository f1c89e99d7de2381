// The rules that the jobs rest on, run through the game's own classes on the engine stand-in.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests run the game's own classes in this process, and the shared Config instance and data
/// path carry over between them.
/// </summary>
public class ConfigTests
{
    /// <summary>
    /// Only the level matters to the selection, so the song needs no other fields.
    /// </summary>
    static Song At(int level) { return new Song { Level = level }; }

    [Fact]
    public void LoadNextLevelAfterTheOnlySelectedSongGoesToTheMenu()
    {
        // Loading level 3 makes it the current level, so its song is both the only selected one
        // and the one playing.
        Engine.Load(3);
        Config config = Config.Instance;
        // Config.Instance is shared with other tests, so any songs they selected are cleared
        // first.
        config.Clear();
        config.AddSelectedSong(At(3));
        config.LoadNextLevel();
        // The load requested by LoadNextLevel takes effect on the next frame.
        Engine.Frames(1);
        Assert.Equal(Config.MENU_LEVEL, Application.loadedLevel);
    }

    static Config Fresh(string file)
    {
        // Runs no frames; the call only ensures Engine's static constructor has set the data path
        // and the level list.
        Engine.Frames(0);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "config.props"),
            "userPlayedAll=false\nselectedAll=false\nshowVideo=false\nmenuMusicOn=true\n");
        // Reading a file that sets all four keys first means the test sees those known values
        // wherever its own text sets nothing.
        new Config();
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "config.props"), file);
        return new Config();
    }

    [Fact]
    public void CreditsNeedTheFourMusiciansAndAMonitorOrTheFullSet()
    {
        Config config = Fresh("");
        Assert.False(config.ShowCreditsButton());
        config.GarnonoClicked = config.MichelleClicked = config.MarisaClicked = config.CarlClicked = true;
        // All four musicians together are not enough; at least one monitor click is also needed.
        Assert.False(config.ShowCreditsButton());
        config.HopeMonitorClicked = true;
        Assert.True(config.ShowCreditsButton());
        Assert.False(config.ShowVideo());

        config = Fresh("");
        config.UserPlayedAll = true;
        Assert.True(config.ShowCreditsButton());
        config.ArcJourneyMonitorClicked = config.MosMonitorClicked = config.OoyMonitorClicked = true;
        config.ThankYouMonitorClicked = config.HopeMonitorClicked = true;
        // Five monitors out of six still leave the video hidden, and the sixth turns it on.
        Assert.False(config.ShowVideo());
        config.DwmMonitorClicked = true;
        Assert.True(config.ShowVideo());
    }

    [Fact]
    public void OddConfigLinesKeepTheirDefaults()
    {
        // Each line tests one kind of bad input: a value that is not a boolean, a key with no "=",
        // an unknown key, and spaces around "=", which are still read.
        Config again = Fresh("menuMusicOn=maybe\nuserPlayedAll\nfavourite=true\nshowVideo = true\n");
        Assert.True(again.MenuMusicOn);
        Assert.False(again.UserPlayedAll);
        Assert.True(again.ShowVideo());
    }
}

public class InfoRequesterTests
{
    /// <summary>
    /// A marker that a parsed reply cannot produce, so an equal result means the offline text was
    /// used.
    /// </summary>
    const string Offline = "offline";

    static string Parse(string reply)
    {
        Engine.Frames(0);
        // Nothing answers on port 1, and Info is set directly, so ParseRequest works on the given
        // text without any network.
        var requester = new InfoRequester(new GUISkin(), "http://127.0.0.1:1/") { OfflineInfo = Offline, Info = reply };
        requester.ParseRequest();
        return requester.Info;
    }

    [Fact]
    public void AReplyWithoutBracketsOrTooShortGivesTheOfflineText()
    {
        // The first reply has no braces, and the second has braces but is too short to hold a body
        // and a checksum.
        Assert.Equal(Offline, Parse("Ruth|Pray~1~"));
        Assert.Equal(Offline, Parse("{}~"));
    }

    [Fact]
    public void LinesPastFiftyAreDropped()
    {
        // Sixty lines such as "name0|text0", joined by newlines inside one pair of braces.
        string body = "{" + string.Join("\n", Enumerable.Range(0, 60).Select(i => "name" + i + "|text" + i)) + "}";
        // The reply takes the form body~checksum~, with the checksum computed by Crc over the
        // body's characters so that the parser accepts it.
        string info = Parse(body + "~" + new Crc(477599, body.ToCharArray()).GetCrc() + "~");
        Assert.Contains("name49\ntext49", info);
        Assert.DoesNotContain("name50", info);
    }
}

public class ButtonBarTests
{
    [Fact]
    public void TheBarIsHiddenUntilResetThenSlidesUpWaitsAndSlidesDown()
    {
        Engine.Frames(1);
        var bar = new ExitScene(new GUISkin());
        // A new bar starts out DONE, so nothing is drawn until Reset.
        Assert.Equal(ButtonBar.ButtonState.DONE_ST, bar.State);
        bar.Reset();
        Assert.Equal(ButtonBar.ButtonState.TRANSLATE_UP_ST, bar.State);
        int frames = 0;
        // Host.OnGUI runs Draw inside a GUI pass and returns the state Draw reports, so each loop
        // runs frames until the state changes.
        while (Host.OnGUI(bar.Draw) == ButtonBar.ButtonState.TRANSLATE_UP_ST) { Engine.Frames(1); frames++; }
        Assert.InRange(frames, 2, 20);
        float waitFrom = Time.time;
        while (Host.OnGUI(bar.Draw) == ButtonBar.ButtonState.WAIT_ST) Engine.Frames(1);
        // The wait must last WAIT_DURATION, with up to 0.1 seconds of overrun from frame steps.
        Assert.InRange(Time.time - waitFrom, ExitScene.WAIT_DURATION, ExitScene.WAIT_DURATION + 0.1f);
        while (Host.OnGUI(bar.Draw) == ButtonBar.ButtonState.TRANSLATE_DOWN_ST) Engine.Frames(1);
        Assert.Equal(ButtonBar.ButtonState.DONE_ST, bar.State);
    }

    [Fact]
    public void AbortOrARotationEndsTheBar()
    {
        var bar = new ExitScene(new GUISkin());
        bar.Reset();
        bar.Abort = true;
        // With Abort set, the very next draw ends the bar.
        Assert.Equal(ButtonBar.ButtonState.DONE_ST, Host.OnGUI(bar.Draw));

        bar.Reset();
        Host.OnGUI(bar.Draw);
        // Flips between portrait and landscape so that the orientation always changes, whatever it
        // started as.
        Screen.orientation = Screen.orientation == ScreenOrientation.Portrait ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
        Assert.Equal(ButtonBar.ButtonState.DONE_ST, Host.OnGUI(bar.Draw));
    }
}
