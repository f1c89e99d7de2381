// The altar's songs, prayer list and Bible, through the start program; the prayer replies as
// the game reads them.
using System.IO;
using Xunit;

/// <summary>
/// Each test drives the game with a script of timed steps and checks the log the run prints against
/// the expected lines.
/// </summary>
public class AltarTests
{
    [Fact]
    public void TheAltarPlaysTheSongsShowsThePrayersAndReadsTheBible()
    {
        using (var server = new InfoServer())
        {
            string data = Player.NewFolder();
            // Each script line is a time in seconds, then press or scroll and its target;
            // --seconds 501 lets the run go past the last step at 500, and --server points the
            // game's requests at the local server.
            string output = Player.RunIn(data, "1 press Arc Journey\n1.5 press Thank You\n2 press Altar\n5 press Prayer Requests\n7 press Back\n" +
                "8 press Bible\n10 scroll 1836\n11 press Psalms\n12 scroll 2244\n13 press Chapter 23\n14 press Back\n15 press Back\n16 scroll 4284\n" +
                "17 press John\n18 press Chapter 1\n19 press Back\n20 press Chapter 2\n21 press Back\n22 press Back\n23 press Back\n500 press Back to Etude Menu\n",
                "--seconds", "501", "--server", server.Url);
            // The prayers.txt request must succeed for the names to show, and the Bible must write
            // its database file into the run's data folder after the book list appears and before
            // the first scroll.
            Player.InOrder(output, "level 8 loaded", "sound Arc Journey played on SongManager", "text \"Join me in worshipping the Lord\"",
                "request " + server.Url + "/prayers.txt ok", "label \"\nRuth Calloway\nPlease pray for my father, who is in hospital this week.\n\nDaniel Okafor\nPray for our church youth group",
                "destroyed PrayerRequests", "made Bible", "button \"Genesis\" | button \"Exodus\"", "file written: " + Path.Combine(data, "arc_journey_bible.db"),
                "scroll view 1836 | button \"Psalms\"", "label \"Psalms\" | scroll view 0 | button \"Chapter 1\"", "scroll view 2244 | button \"Chapter 23\"",
                "window \"Psalms\" | scroll view 0 | label \"1 The LORD is my shepherd; I shall not want.", "scroll view 4284 | button \"John\"",
                "window \"John\" | scroll view 0 | label \"1 In the beginning was the Word", "window \"John\" | scroll view 0 | slider",
                "label \"John\" | scroll view 0 | button \"Chapter 1\"", "button \"Genesis\"", "destroyed Bible", "button \"Prayer Requests\"",
                "118.1", "sound Thank You played on SongManager", "450.1", "sound Arc Journey played on SongManager", "level 0 loaded");
        }
    }

    [Fact]
    public void APrayerReplyWithAWrongChecksumOrNoServerShowsTheOfflinePrayer()
    {
        using (var server = new InfoServer())
        {
            // Changing one word keeps the request successful, but the body no longer matches, so
            // the game must fall back to the offline prayer text and show no names.
            server.Files["/prayers.txt"] = server.Files["/prayers.txt"].Replace("father", "mother");
            string output = Player.Run("1 press Prayer Requests\n", "--level", "8", "--seconds", "3", "--server", server.Url);
            Player.InOrder(output, "prayers.txt ok", "label \"Pastor Elden Morrow's prayer list is currently unavailable.");
            Assert.DoesNotContain("Ruth", output);
        }
        // Nothing is expected to answer on port 9 of the local host, so the request fails; the
        // second expected failure after 11.0 shows that the game asks again while the screen stays
        // open.
        Player.InOrder(Player.Run("1 press Prayer Requests\n", "--level", "8", "--seconds", "12", "--server", "http://127.0.0.1:9"),
            "prayers.txt failed", "label \"Pastor Elden Morrow's", "11.0", "prayers.txt failed");
    }
}
