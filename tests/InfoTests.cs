// The news, the offers, and the movies, through the start program.
using Xunit;

public class InfoTests
{
    [Fact]
    public void NewsShowsTheServersReplyOrTheOfflineTextRetried()
    {
        using (var server = new InfoServer())
        {
            // The server's reply becomes one label in which each entry is a heading line and a
            // text line, with entries split by blank lines.
            Player.InOrder(Player.Run("3 press Back\n", "--level", "9", "--seconds", "4", "--server", server.Url),
                "news.txt ok", "window \"Jonas Wren News\"", "label \"\nNew etude\nA seventh etude is being written for the band.\n\nAltar\nThe prayer list is now shown at the altar.\n\n\"", "pressed \"Back\"", "level 0 loaded");
        }
        // Nothing answers on port 9, so the request fails, and 21 seconds leave room for retries
        // at 10 and 20 seconds.
        string offline = Player.Run("", "--level", "9", "--seconds", "21", "--server", "http://127.0.0.1:9");
        Player.InOrder(offline, "news.txt failed", "label \"Jonas Wren's News is currently offline.\"", "10.0", "news.txt failed", "20.0", "news.txt failed");
    }

    [Fact]
    public void OffersShowTheBundlesMainAssetWhenItsChecksumMatches()
    {
        using (var server = new InfoServer())
        {
            // The first load shows the offline text until the bundle arrives, and pressing Offers
            // from the menu fetches and builds the showcase again.
            Player.InOrder(Player.Run("3 press Back\n5 press Offers\n", "--level", "10", "--seconds", "12", "--server", server.Url),
                "offers.bundle ok", "window \"Jonas Wren Offers\" | scroll view 0 | label \"Jonas Wren's offers are currently offline.\"", "made Offers Showcase",
                "MainCamera deactivated", "pressed \"Back\"", "level 0 loaded", "pressed \"Offers\"", "offers.bundle ok", "made Offers Showcase", "MainCamera deactivated");
            // Changing the served asset text makes its checksum wrong, so the bundle must be
            // refused and retried, and nothing may be made from it.
            server.Files["/offers.bundle"] = "Another Asset\n";
            string wrong = Player.Run("", "--level", "10", "--seconds", "12", "--server", server.Url);
            Player.InOrder(wrong, "offers.bundle failed: CRC Mismatch", "10.0", "offers.bundle failed");
            Assert.DoesNotContain("made", wrong);
        }
        // An unreachable server fails the same way as a bad checksum, with a retry after 10
        // seconds.
        Player.InOrder(Player.Run("", "--level", "10", "--seconds", "11", "--server", "http://127.0.0.1:9"), "offers.bundle failed", "10.0", "offers.bundle failed");
    }

    [Fact]
    public void TheMoviePlaysAndAClickOffersTheWayBack()
    {
        // The button back to the menu must appear at 2.03, one frame after the click at 2 seconds.
        Player.InOrder(Player.Run("2 click 5 5\n2.5 press Back to Etude Menu\n", "--level", "11", "--seconds", "3"),
            "movie meh movie playing", "2.03 screen: button \"Back to Etude Menu\"", "level 0 loaded");
    }
}
