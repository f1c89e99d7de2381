// The touch path, through the start program on Android, and the touch handler's rules.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TouchTests
{
    /// <summary>
    /// Pinching in at 31 seconds must never take the font below 30, while dragging and pinching out
    /// in the verses move the text and grow the font.
    /// </summary>
    [Fact]
    public void OnAndroidTapsClickAndNotesAndVersesDragAndPinch()
    {
        string output = Player.Run("30 tap Garnono\n31 pinch -300\n32 press Back\n", "--platform", "Android", "--level", "1", "--seconds", "33");
        Player.InOrder(output, "orientation set to AutoRotation", "made Garnono podium", "label \"Hi, my name is Garnono", "pressed \"Back\"", "destroyed Garnono podium");
        Assert.DoesNotContain("font 29", output);

        string pinches = "";
        // Eight pinch-outs, one a second from 6 to 13 seconds.
        for (int i = 0; i < 8; i++) pinches += (6 + i) + " pinch 300\n";
        output = Player.Run("1 press Bible\n3 press Genesis\n4 press Chapter 1\n5 drag 300 400 300\n" + pinches + "15 press Back\n",
            "--platform", "Android", "--level", "8", "--seconds", "16");
        Player.InOrder(output, "made Bible", "StreamingAssets/arc_journey_bible.db ok", "file written:", "button \"Genesis\"",
            "window \"Genesis\" | label \"1 In the beginning God created", "at y 0, font 30", "at y -300, font 30", "at y -300, font 31",
            "at y -300, font 100", "pressed \"Back\"", "button \"Chapter 1\"");
        // The font grows from 30 but stops at 100 however many pinches follow.
        Assert.DoesNotContain("font 101", output);

        // On IPhonePlayer the verses get a slider instead, and sliding it to 60 sets the font to
        // 60.
        output = Player.Run("1 press Bible\n2 press Genesis\n3 press Chapter 1\n4 slide 60\n", "--platform", "IPhonePlayer", "--level", "8", "--seconds", "5");
        Player.InOrder(output, "window \"Genesis\" | scroll view 0 | label \"1 In the beginning God created", "font 30 | slider 30", "font 60 | slider 60");
    }

    [Fact]
    public void OnAndroidTheBooksWaitForACopyOfTheDatabaseThatTakesLongerThanASecond()
    {
        Engine.Frames(1);
        string assets = Application.streamingAssetsPath, data = Application.persistentDataPath;
        RuntimePlatform platform = Application.platform;
        Application.platform = RuntimePlatform.Android;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "../../../../StreamingAssets");
        Application.persistentDataPath = Player.NewFolder();
        // Makes each request take 2 seconds, so the database copy outlasts a second.
        Host.RequestSeconds = 2;
        try
        {
            BibleDb db = new GameObject("Bible").AddComponent<BibleDb>();
            Engine.Frames(1);
            db.Open();
            db.FetchBooks();
            // At 30 frames a second, 120 frames are 4 seconds, past the 2-second copy, so the
            // books must have been fetched once the copy ended.
            Engine.Frames(120);
            Assert.Equal("Genesis", db.Books[0].text);
        }
        finally
        {
            Application.platform = platform;
            Application.streamingAssetsPath = assets;
            Application.persistentDataPath = data;
            Host.RequestSeconds = 0;
        }
    }

    static AndroidInputHandler Handler()
    {
        Engine.Frames(15);
        return new AndroidInputHandler();
    }

    [Fact]
    public void ATapClicksOnceAtItsPointAndTwoFingersNeverClick()
    {
        AndroidInputHandler handler = Handler();
        Host.Tap(new Vector2(100, 200));
        Engine.Frames(1);
        // One tap gives one click, at the tap's own point, and the next frame gives none.
        Assert.True(handler.HandleClick());
        Assert.Equal(200f, handler.Position.y);
        Engine.Frames(1);
        Assert.False(handler.HandleClick());

        // A two-finger pinch held over 12 frames must never register as a click.
        Host.Pinch(100);
        for (int i = 0; i < 12; i++)
        {
            Engine.Frames(1);
            Assert.False(handler.HandleClick());
        }
    }

    [Fact]
    public void ADragGivesItsSizeWithTheSignOfItsDirection()
    {
        AndroidInputHandler handler = Handler();
        foreach (float dy in new[] { 50f, -50f })
        {
            Host.Drag(new Vector2(100, 400), dy);
            Engine.Frames(1);
            // The drag is seen on its first frame, and its size is reported on the second.
            Assert.True(handler.HandleMultiInput());
            Engine.Frames(1);
            Assert.True(handler.HandleMultiInput());
            // TranslateY is the drag scaled by a fifth with its sign reversed: a drag of 50 gives
            // -10, and -50 gives 10.
            Assert.Equal(-dy / 5, handler.TranslateY, 3);
            // Six frames let the drag end before the next one starts.
            Engine.Frames(6);
            handler.HandleMultiInput();
        }
        Engine.Frames(1);
        // With no finger down, HandleMultiInput reports nothing.
        Assert.False(handler.HandleMultiInput());
    }

    [Fact]
    public void APinchGivesTheSignOfItsChange()
    {
        AndroidInputHandler handler = Handler();
        foreach (float distance in new[] { 100f, -100f })
        {
            Host.Pinch(distance);
            Engine.Frames(1);
            handler.HandleMultiInput();
            // The first frame has no earlier distance to compare against, so the change reads 0.
            Assert.Equal(0f, handler.TwoPointDistance);
            Engine.Frames(1);
            handler.HandleMultiInput();
            // After that only the sign of the change is kept: 1 when the fingers spread apart and
            // -1 when they close.
            Assert.Equal(System.Math.Sign(distance), handler.TwoPointDistance);
            // Ten frames let the pinch end before the next one starts.
            for (int i = 0; i < 10; i++)
            {
                Engine.Frames(1);
                handler.HandleMultiInput();
            }
        }
    }
}
