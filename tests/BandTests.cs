// The podiums, the song notes, the exit bar and About, through the start program.
using Xunit;

/// <summary>
/// Each test plays a timed script of clicks and presses against a level of the start program and
/// checks the log that the run prints.
/// </summary>
public class BandTests
{
    [Fact]
    public void AMusicianOpensTheirPodiumAndInstrumentsAndBackResumesTheSong()
    {
        // Objects are clicked by name, and click 5 5 clicks a screen point, which here offers the
        // Back to Etude Menu button.
        string output = Player.Run("30 click Garnono\n31 click GarnonoPodiumCollision\n32 press Back\n33 click SmallTablePodium\n" +
            "34 click HoverSmallTableCollision\n35 press Back\n36 press Back\n37 press Back\n" +
            "40 click Michelle\n41 click MichellePodiumCollision\n42 press Back\n43 press Back\n44 click Marisa\n45 press Back\n" +
            "46 click Carl\n47 click CongasPodium\n48 press Back\n49 press Back\n50 click Monitor\n51 press Back\n" +
            "52 click 5 5\n52.5 press Back to Etude Menu\n", "--level", "1", "--seconds", "54");
        // Opening a podium deactivates the centre camera, and Back from the musician's podium
        // activates it again before that podium is destroyed.
        Player.InOrder(output, "CenterCamera deactivated", "made Garnono podium", "label \"Hi, my name is Garnono Lanteza.",
            "made HoverGuitar", "label \"This is my nylon-string, classical guitar.", "destroyed HoverGuitar", "made HoverSmallTable",
            "label \"I keep several of these beside me", "made HoverPick", "label \"I use 1.5 mm guitar picks.", "destroyed HoverPick",
            "destroyed HoverSmallTable", "label \"Hi, my name is Garnono", "CenterCamera activated", "destroyed Garnono podium",
            "made Michelle podium", "made HoverFlute", "destroyed Michelle podium", "made Marisa podium", "destroyed Marisa podium",
            "made Carl podium", "made HoverCongas", "destroyed Carl podium", "level 0 loaded", "button \"Credits\"");
    }

    [Fact]
    public void TheMonitorShowsTheSongsNoteAndBackResumes()
    {
        string output = Player.Run("60 click Monitor\n62 press Back\n", "--level", "2", "--seconds", "63");
        Player.InOrder(output, "LeftCamera deactivated", "made ManOfSorrows about song", "window \"About\" | scroll view 0 | label \"The bible speaks of Jesus being despised",
            "pressed \"Back\"", "LeftCamera activated", "destroyed ManOfSorrows about song", "screen: (nothing)");
    }

    [Fact]
    public void TheGarnonoSwappedInPlaysHisPartFromTheSwapAndOpensHisPodium()
    {
        // The run lasts 214 seconds, so the swapped-in Garnono's dropHand at 213.12 is reached.
        string output = Player.Run("100 click Garnono\n101 press Back\n", "--level", "2", "--seconds", "214");
        Player.InOrder(output, "45.07 Garnono deactivated", "made Garnono", "45.13 animator Garnono play=true", "made Garnono podium",
            "label \"Although He is King of Kings", "pressed \"Back\"", "destroyed Garnono podium", "213.12 animator Garnono dropHand=true");
        // No tag lookup for Garnono may fail at any point in the run.
        Assert.DoesNotContain("nothing tagged Garnono", output);
    }

    [Fact]
    public void BackAfterTheOutroBeganLeavesTheCamerasAlone()
    {
        // Each row gives the level, the click time, the Back time and the run length, which is
        // long enough for a level load to follow the Back.
        foreach (int[] run in new[] { new[] { 2, 185, 195, 220 }, new[] { 4, 300, 310, 333 }, new[] { 5, 215, 225, 256 }, new[] { 6, 405, 415, 440 } })
        {
            string output = Player.Run(run[1] + " click Carl\n" + run[2] + " press Back\n", "--level", run[0].ToString(), "--seconds", run[3].ToString());
            string after = output.Substring(output.IndexOf("pressed \"Back\""));
            Player.InOrder(after, "Camera activated", "destroyed Carl podium", "level");
            // Exactly one camera is switched back on after Back.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(after, "Camera activated"));
        }
    }

    [Fact]
    public void AClickOnNothingOffersTheWayBackToTheMenu()
    {
        // At 5 seconds the click on Carl, like the clicks on empty points, only offers the menu
        // button and opens no podium.
        string output = Player.Run("5 click Carl\n30 click 640 150\n40 click 5 5\n40.5 press Back to Etude Menu\n", "--level", "1", "--seconds", "41");
        Player.InOrder(output, "5.03 screen: button \"Back to Etude Menu\"", "screen: (nothing)",
            "30.03 screen: button \"Back to Etude Menu\"", "screen: (nothing)", "40.03 screen: button \"Back to Etude Menu\"", "pressed \"Back to Etude Menu\"", "level 0 loaded");
        Assert.DoesNotContain("made Carl podium", output);
    }

    [Fact]
    public void AboutOpensOverTheMenuAndBackReturnsToIt()
    {
        // Without --level the run starts on the Etudes menu, which About opens over.
        string output = Player.Run("1 press About\n3 press Back\n", "--seconds", "4");
        Player.InOrder(output, "pressed \"About\"", "MainCamera deactivated", "made Garnono podium", "screen: window \"About\"",
            "pressed \"Back\"", "MainCamera activated", "destroyed Garnono podium", "screen: window \"Etudes\"");
    }
}
