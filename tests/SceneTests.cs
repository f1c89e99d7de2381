// The author's test scenes, through the start program.
using System.IO;
using Xunit;

public class SceneTests
{
    [Fact]
    public void TheAuthorsTestScenesRun()
    {
        // One screen row of ten buttons, shared by the three expected screens.
        string buttons = string.Join(" | ", System.Linq.Enumerable.Repeat("button \"Button\"", 10)) + "\n";
        // The second scroll asks for 100000 but stops at 63700, the largest offset the view
        // allows.
        Player.InOrder(Player.Run("1 scroll 640\n2 scroll 100000\n", "--level", "Test", "--seconds", "3"),
            "screen: scroll view 0 | " + buttons, "screen: scroll view 640 | " + buttons, "screen: scroll view 63700 | " + buttons);
        Player.InOrder(Player.Run("", "--level", "MainMenu", "--seconds", "1"), "vertical scrollbar 0", "horizontal scrollbar 0.5");
        Player.InOrder(Player.Run("", "--level", "DwmTest", "--seconds", "2"), "1.03 go activated");
        // Start is pressed at 1 second and the song begins at 2.03; the times after that trace the
        // scene's swaps of guitar and finger objects.
        Player.InOrder(Player.Run("1 press Start\n", "--level", "DanceWithMeTest", "--seconds", "297"), "garnonoGuitarPrefab1a activated", "2.03 sound audioClip played",
            "107.03 garnonoGuitarPrefab1b deactivated", "made finger pluck 1", "149.00 made guitar 2", "destroyed finger pluck 1", "200.01 made finger pluck 2",
            "destroyed guitar 2", "245.02 made guitar 3", "destroyed finger pluck 2", "295.02 made pick", "296.02 made finger pluck 3", "destroyed guitar 3");
        Player.InOrder(Player.Run("1 press Start\n", "--level", "DanceWithMeTest1", "--seconds", "34"), "pick part 3 a activated", "2.03 sound audioClip played",
            "14.03 pick part 3 b activated", "33.0", "pick part 3 c activated");
        using (var server = new InfoServer())
        {
            // Serves the path the WWWTest scene requests, with a body whose later reappearance
            // proves it was saved.
            server.Files["/weirdmethods/index.php"] = "images";
            string data = Player.NewFolder();
            Player.InOrder(Player.RunIn(data, "", "--level", "WWWTest", "--seconds", "1", "--server", server.Url),
                "request " + server.Url + "/weirdmethods/index.php?r=images/index ok", "file written");
            // The scene must save the reply body as given, to the literal path it names, combined
            // here with the data folder.
            Assert.Equal("images", File.ReadAllText(Path.Combine(data, @"C:\tmp\data.txt")));
        }
    }
}
