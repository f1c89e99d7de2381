// The concert plays the selected songs in order, and the finale, through the start program.
using System.IO;
using UnityEngine;
using Xunit;

public class ConcertTests
{
    [Fact]
    public void ATwoSongConcertPlaysItsTimelinesAndReturnsToTheMenu()
    {
        // The script turns on two songs and leaves the one between them off, and 360 seconds is
        // long enough for both timelines to finish and the menu to return.
        string output = Player.Run("1 press Arc Journey\n1.5 press Only One You\n2 press Concert\n", "--seconds", "360");
        // The expected texts carry their time stamps where timing matters: the second song's level
        // must load at 136.07 seconds, when the first timeline hands over.
        Player.InOrder(output, "level 1 loaded", "text \"Presenting\"", "text \"Tomas Welbury's Prelude\"",
            "animator Garnono intro=true", "sound arcJourneySong played on SceneRoot", "CenterCamera activated",
            "sound applause played on SceneRoot", "136.07 level 3 loaded", "sound ooySong played on SceneRoot",
            "text \"Only One You\"", "sound applause played on SceneRoot", "level 0 loaded", "window \"Etudes\"");
        // The song between the two selected ones was never turned on, so the concert must skip its
        // level and go straight from level 1 to level 3.
        Assert.DoesNotContain("level 2 loaded", output);
    }

    [Fact]
    public void TheFullSetEndsInTheCreditsAndEarnsCreditsAndMeh()
    {
        string data = Player.NewFolder();
        string monitors = "";
        // Builds six click-then-Back pairs, one second apart, such as "30 click Monitor" and "31
        // press Back", so that a monitor is clicked during each of the six song levels.
        foreach (int second in new[] { 30, 190, 405, 655, 990, 1205 }) monitors += second + " click Monitor\n" + (second + 1) + " press Back\n";
        // The click at 1600 seconds lands on the credits movie and brings up its button back to
        // the menu, and the final Exit makes the player write its config file.
        string output = Player.RunIn(data, "1 press Select All\n2 press Concert\n" + monitors +
            "1600 click 5 5\n1600.5 press Back to Etude Menu\n1602 press Exit\n", "--seconds", "1700");
        // Both Credits and Meh can show only because the full set was played and every monitor was
        // clicked.
        Player.InOrder(output, "level 1 loaded", "level 2 loaded", "level 3 loaded", "level 4 loaded", "level 5 loaded",
            "level 6 loaded", "sound danceWithMeSong played", "OutroCamera activated", "message LowerCurtain to Curtain", "message StartOutro to OutroCamera", "animation played on OutroCamera",
            "level 7 loaded", "movie credits movie playing", "level 0 loaded", "button \"Credits\" | button \"Meh\"", "quit");
        string config = File.ReadAllText(Path.Combine(data, "config.props"));
        Assert.Contains("userPlayedAll=true", config);
        Assert.Contains("showVideo=true", config);

        // The curtain that the finale sends LowerCurtain comes down one unit a second and stops at the bottom.
        Engine.Load(6);
        var curtain = new GameObject("Curtain");
        curtain.transform.localPosition = new Vector3(0, 12, 0);
        curtain.AddComponent<DanceWithMeCurtain>();
        // Runs one frame so that the new component has been through a frame before the message
        // reaches it.
        Engine.Frames(1);
        curtain.SendMessage("LowerCurtain");
        Engine.Frames(150);
        // At one unit a second, 150 frames take the curtain from 12 to about 7, so each frame is
        // 1/30 of a second.
        Assert.InRange(curtain.transform.localPosition.y, 6.9f, 7.1f);
        Engine.Frames(300);
        // Another 300 frames would carry it a further 10 units, to -3, so a height near 2.7 shows
        // the stop.
        Assert.InRange(curtain.transform.localPosition.y, 2.7f, 2.7404f);
    }
}
