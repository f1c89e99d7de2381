// The main menu and the preferences, through the start program.
using System.IO;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuSelectsSongsAndLoadsTheLevelsItNames()
    {
        // Select All followed by Deselect All leaves nothing selected, so the first Concert press
        // must load no level; the second loads level 2, the lower of the two songs chosen next.
        string output = Player.Run("1 press Select All\n2 press Deselect All\n3 press Concert\n4 press Man of Sorrows\n5 press Hope\n6 press Concert\n", "--seconds", "7");
        // Once everything is selected, every toggle reads on and the Select All button gives way
        // to Deselect All.
        Player.InOrder(output, "level 0 loaded", "window \"Etudes\"", "button \"Concert\" | button \"Altar\" | button \"Select All\" | button \"Exit\" | button \"About\" | button \"Offers\" | button \"News\"",
            "toggle \"Arc Journey\" on", "toggle \"Dance With Me\" on | button \"Concert\" | button \"Altar\" | button \"Deselect All\"",
            "toggle \"Arc Journey\" off", "pressed \"Concert\"", "toggle \"Man of Sorrows\" on", "toggle \"Hope\" on", "pressed \"Concert\"", "level 2 loaded");
        // A new data folder has neither the credits flags nor the played-all flag set.
        Assert.DoesNotContain("button \"Credits\"", output);
        Assert.DoesNotContain("level 1 loaded", output);
        // Offers loads level 10 and News loads level 9, even when the info server cannot be
        // reached.
        foreach (string[] option in new[] { new[] { "Offers", "10" }, new[] { "News", "9" } })
            Assert.Contains("level " + option[1] + " loaded", Player.Run("1 press " + option[0] + "\n", "--seconds", "2", "--server", "http://127.0.0.1:9"));
    }

    [Fact]
    public void PreferencesPersistThroughExit()
    {
        string data = Player.NewFolder();
        // A press with no name hits the unlabelled toggle, which turns the menu music off and sets
        // its volume to 0.
        string output = Player.RunIn(data, "1 press\n2 press Exit\n", "--seconds", "10");
        Player.InOrder(output, "toggle \"\" on", "volume of Menu set to 0", "toggle \"\" off", "quit", "file written");
        // No line may carry a time of 3 seconds or later, so Exit at 2 seconds ends the run well
        // before the 10 allowed.
        Assert.DoesNotContain("   3.", output);
        Assert.Contains("menuMusicOn=false", File.ReadAllText(Path.Combine(data, "config.props")));
        // A second run on the same folder must start with the music already off, read back from
        // the written file.
        Player.InOrder(Player.RunIn(data, "", "--seconds", "1"), "volume of Menu set to 0", "toggle \"\" off");

        // The played-all flag alone brings the Credits button, while the video flag alone brings
        // Meh but not Credits.
        File.WriteAllText(Path.Combine(data, "config.props"), "userPlayedAll=true\n");
        Player.InOrder(Player.RunIn(data, "1 press Credits\n", "--seconds", "2"), "button \"Credits\"", "level 7 loaded");
        File.WriteAllText(Path.Combine(data, "config.props"), "showVideo=true\n");
        output = Player.RunIn(data, "1 press Meh\n", "--seconds", "2");
        Assert.DoesNotContain("button \"Credits\"", output);
        Player.InOrder(output, "button \"Meh\"", "level 11 loaded");
    }
}
