/*
 * Holds the texts shown on the four character podiums, one per character per song scene, and
 * returns the one for the scene that is loaded. A single instance, built by the static field
 * initializer, fills four arrays in its constructor, with array indices 0 to 5 bound to six level
 * constants from Config. GetText picks the array by Character and the index by
 * Application.loadedLevel, read at the moment of the call, so callers get the text of whichever
 * scene is current.
 */
using System;
using UnityEngine;

/// <summary>
/// Not a MonoBehaviour; the private constructor leaves Instance as the only way to reach the texts.
/// </summary>
public class EtudeText {

  /// <summary>
  /// Selects which of the four text arrays GetText reads; each value maps to exactly one array.
  /// </summary>
  public enum Character {
    GARNONO_CHAR,
    MARISA_CHAR,
    MICHELLE_CHAR,
    /// <summary>
    /// The members have no explicit values, so they are 0 to 3 in declaration order. An int cast to
    /// this type outside 0 to 3 falls through every block in GetText and yields String.Empty.
    /// </summary>
    CARL_CHAR
  }

  /// <summary>
  /// Each array has Config.MAX_SONGS slots, but the constructor fills only indices 0 to 5.
  /// MAX_SONGS must be at least 6, or the constructor throws IndexOutOfRangeException while the
  /// static instance is built. Any slots past 5 stay null.
  /// </summary>
  private String[] garnonoText = new String[Config.MAX_SONGS];
  private String[] marisaText = new String[Config.MAX_SONGS];
  private String[] michelleText = new String[Config.MAX_SONGS];
  private String[] carlText = new String[Config.MAX_SONGS];

  /// <summary>
  /// Slot order is the same in all four arrays and matches GetText: 0 ARC_JOURNEY_LEVEL, 1
  /// MAN_OF_SORROWS_LEVEL, 2 ONLY_ONE_YOU_LEVEL, 3 THANK_YOU_LEVEL, 4 HOPE_LEVEL, 5
  /// DANCE_WITH_ME_LEVEL. Adding a song means filling a new slot in every array here and adding a
  /// matching branch in each character block of GetText.
  /// </summary>
  private EtudeText() {
    // Arc Journey
    garnonoText[0] = "Hi, my name is Garnono Lanteza.  I am honored, and it " +
      "is a privilege to play music for you, my friend.  All of the music " +
      "that you hear are etudes of mine that I've composed over the years, " +
      "although Arc Journey is a more recent piece of mine.  " +
      "Arc Journey is a funny name for a musical piece, but it is a " +
      "foreshadowing of things to come, so I hope you'll stay tuned in the " +
      "future.  I love composing and playing music, but I'm also a " +
      "programmer, and I love writing software and creating 3-D worlds.  " +
      "Arc Journey was written to share my passion with others, and so, the " +
      "journey begins.  I hope you'll come along for the ride.  Be well, be " +
      "blessed, and take care of yourself, my friend.";

    // Man of Sorrows
    garnonoText[1] = "Although He is King of Kings, Lord of Lords, Prince of Peace, " +
      "the most high, everlasting God, when Jesus was on this earth, before His " +
      "resurrection, He was the Man of Sorrows.  He was scourged, beaten, spat upon, " +
      "and yet, He did not turn away.  He hung on the cross with His arms wide open to " +
      "welcome you into His arms.";

    // Only One You
    garnonoText[2] = "If you doubt your own worth in this world, Jesus said that not one " +
      "sparrow falls on the ground apart from your Father.  And remember that you are " +
      "of more value than many sparrows.";

    // Thank You
    garnonoText[3] = "As the Psalmist said, oh come, let us sing to the Lord.  Let us " +
      "shout aloud to the rock of our salvation!  Let us come before His presence with " +
      "thanksgiving.  Let us extol Him with songs!  For the Lord is a great God, a great " +
      "King above all gods.";

    // Hope
    garnonoText[4] = "The greatest words of Hope that I can convey to you is this.  For " +
      "God so loved the world, that He gave his one and only Son, that whoever believes in " +
      "Him should not perish, but have eternal life.  Furthermore, if we confess our sins, " +
      "He is faithful and righteous to forgive us of our sins, and to cleanse us from all " +
      "unrighteousness.";                        

    // Dance with Me
    garnonoText[5] = "Dance With Me unto God, and as the Psalmist says, we praise His name " +
      "in the dance!  Let us sing praises to Him with tambourine and harp!  Even if you " +
      "can't dance (I cannot), Dance With Me in the spirit.";

    // Arc Journey
    marisaText[0] = "Greetings.  My name is Marisa Conner.  I've been playing piano since a child.  I " +
      "really enjoy playing music with Garnono.  It is a pleasure to create music that may reach the " +
      "hearts and souls of people of all races and all creeds.  No matter who you are, where you come " +
      "from, or where you are going, I hope that we can take a journey together to make the world a better " +
      "place.";

    // Man of Sorrows
    marisaText[1] = "Greater love has no one than this, that someone lay down his life for his friends.  " +
      "Jesus came to this earth, gave up His throne, lived as a man, knew for the first time what it " +
      "was like to suffer, to toil and sweat.  He paid the ultimate price by dying a torturous death, but " +
      "because He rose from the dead, He conquered death so that you may live eternally and have everlasting " +
      "life.  Won't you accept His free gift of salvation and love?";

    // Only One You
    marisaText[2] = "We are to cast all of our worries on Him because He cares for us, for you, my friend.  " +
      "Be encouraged that He says, everyone therefore who confesses me before men, him I will also confess before " +
      "my Father who is in heaven.  But whoever denies me before people, him I will also deny before my Father " +
      "who is in heaven.";

    // Thank You
    marisaText[3] = "Although it is just with my keyboard, in song, I will give thanks to the Lord according to " +
      "his righteousness, and will sing praises to the name of the Lord Most High.";

    // Hope
    marisaText[4] = "God gives us Hope, and now may the God of Hope fill you with all joy and peace in believing, " +
      "that you may abound in Hope, in the power of the Holy Spirit.";

    // Dance with Me
    marisaText[5] = "Dance With Me, for I am persuaded, that neither death, nor life, nor angels, nor " +
      "principalities, nor things present, nor things to come, nor powers, nor height, nor depth, nor any " +
      "other created thing, will be able to separate us from the love of God, which is in Christ Jesus our Lord.";

    // Arc Journey
    michelleText[0] = "Greetings.  My name is Michelle Bartoli.  There's nothing that gives me " +
      "greater joy than to play my flute for others.  I believe music has the power to heal wounds.  " +
      "What wounds do you have that needs healing?  Suffering can bring us down, but it can also make " +
      "us stronger and also bring out the best in us.  Be of good cheer my friend, and take good care of yourself.";

    // Man of Sorrows
    michelleText[1] = "You may identify with the Man of Sorrows because of your own sorrow, but take heart, those " +
      "who wait for the Lord will renew their strength.  They will mount up with wings like eagles.  They will " +
      "run, and not be weary.  They will walk, and not faint.";

    // Only One You
    michelleText[2] = "My friend, you are worth more than all of the jewels of this earth, more than all of the riches " +
      "of this world.  We are to be free from the love of money, content with such things as you have, for He has said, " +
      "I will never leave you or forsake you.";

    // Thank You
    michelleText[3] = "I too will give thanks to you, Lord, among the nations.  I will sing praises to your name forever and ever.";

    // Hope
    michelleText[4] = "God says to you, do not be afraid, for I am with you.  Do not be dismayed, for I am your God.  I will " +
      "strengthen you.  Yes, I will help you.  Yes, I will uphold you with the right hand of my righteousness.";

    // Dance with Me
    michelleText[5] = "Behold, Jesus says, peace I leave with you.  My peace I give to you.  I do not give to you as the world " +
      "gives.  Do not let your heart be troubled, neither let it be afraid.";

    // Arc Journey
    carlText[0] = "Hi.  My name is Carl Peterson.  It gives me great pleasure to be a part of this music quartet and to bring a " +
      "positive message into this world.  I really enjoy playing music with Garnono.  I've a passion for creating music that " +
      "serves as a positive inspiration for people to enjoy.";

    // Man of Sorrows
    carlText[1] = "The Lord says to you, be strong and courageous, do not be afraid, nor be scared of them: for the Lord your God, " +
      "He it is who does go with you; He will not fail you, nor forsake you.  Furthermore, in the end, He will wipe away from you" +
      " every tear from your eyes.  Death will be no more; neither will there be mourning, nor crying, nor pain, any more.  The former" +
      " things will have passed away.";

    // Only One You
    carlText[2] = "If you doubt that God cares for you, He says to you, for I know the plans that I have for you, says the Lord, " +
      "plans for your welfare, and not for calamity, to give you hope and a future.  You shall call on me, and you shall go and " +
      "pray to me, and I will listen to you.  You shall seek me, and find me, when you shall search for me with all your heart.";

    // Thank You
    carlText[3] = "I may be just playing the congas, but with my congas I will praise the name of God with a song, and will magnify " +
      "Him with thanksgiving in my heart.";

    // Hope
    carlText[4] = "Friend, if you may feel that there is no Hope, the Lord says to you, for we were saved in Hope, but Hope that is " +
      "seen is not Hope.  For who Hopes for that which he sees?  But if we Hope for that which we do not see, we wait for it with " +
      "patience.  Furthermore, faith is being confident of what we Hope for, convinced about things we do not see.";

    // Dance with Me
    carlText[5] = "God says, do not let your heart be troubled.  Believe in God.  Believe also in me.  In my Father's house are many " +
      "dwelling places.  If it weren't so, I would have told you; for I go to prepare a place for you.  And if I go and prepare a " +
      "place for you, I will come again, and will receive you to myself; that where I am, you may be there also.";
  }

  /// <summary>
  /// Created by the static initializer before the class is first used; an exception in the
  /// constructor surfaces as a TypeInitializationException on first access.
  /// </summary>
  private static EtudeText me = new EtudeText();

  /// <summary>
  /// Returns the same instance every time, and nothing resets it, so the texts stay fixed for the
  /// life of the app domain.
  /// </summary>
  public static EtudeText Instance {
    get {
      return me;
    }
  }

  /// <summary>
  /// Returns String.Empty, not null, when the character matches no block or the loaded level equals
  /// none of the six level constants. Example: with Application.loadedLevel equal to
  /// Config.HOPE_LEVEL and MARISA_CHAR, the second block is chosen and marisaText[4] is returned.
  /// </summary>
  public String GetText(Character c) {
    // Default result for an unmatched character or level, so callers can render it without a null
    // check.
    String s = String.Empty;
    // The outer chain picks the array and the inner chain picks the index. Both are first-match
    // if/else chains, so if two level constants were equal, the earlier index would win.
    if (c == Character.GARNONO_CHAR) {
      // Compares against the build index of the scene loaded at call time. Callers that keep the
      // result, as the podium handlers do in Start, keep the text of the scene they started in.
      if (Application.loadedLevel == Config.ARC_JOURNEY_LEVEL) {
        s = garnonoText[0];
      }
      else if (Application.loadedLevel == Config.MAN_OF_SORROWS_LEVEL) {
        s = garnonoText[1];
      }
      else if (Application.loadedLevel == Config.ONLY_ONE_YOU_LEVEL) {
        s = garnonoText[2];
      }
      else if (Application.loadedLevel == Config.THANK_YOU_LEVEL) {
        s = garnonoText[3];
      }
      else if (Application.loadedLevel == Config.HOPE_LEVEL) {
        s = garnonoText[4];
      }
      else if (Application.loadedLevel == Config.DANCE_WITH_ME_LEVEL) {
        s = garnonoText[5];
      }
    }
    else if (c == Character.MARISA_CHAR) {
      // The three remaining blocks repeat the same level-to-index mapping against their own
      // arrays; keep all four in step when levels change.
      if (Application.loadedLevel == Config.ARC_JOURNEY_LEVEL) {
        s = marisaText[0];
      }
      else if (Application.loadedLevel == Config.MAN_OF_SORROWS_LEVEL) {
        s = marisaText[1];
      }
      else if (Application.loadedLevel == Config.ONLY_ONE_YOU_LEVEL) {
        s = marisaText[2];
      }
      else if (Application.loadedLevel == Config.THANK_YOU_LEVEL) {
        s = marisaText[3];
      }
      else if (Application.loadedLevel == Config.HOPE_LEVEL) {
        s = marisaText[4];
      }
      else if (Application.loadedLevel == Config.DANCE_WITH_ME_LEVEL) {
        s = marisaText[5];
      }
    }
    else if (c == Character.MICHELLE_CHAR) {
      if (Application.loadedLevel == Config.ARC_JOURNEY_LEVEL) {
        s = michelleText[0];
      }
      else if (Application.loadedLevel == Config.MAN_OF_SORROWS_LEVEL) {
        s = michelleText[1];
      }
      else if (Application.loadedLevel == Config.ONLY_ONE_YOU_LEVEL) {
        s = michelleText[2];
      }
      else if (Application.loadedLevel == Config.THANK_YOU_LEVEL) {
        s = michelleText[3];
      }
      else if (Application.loadedLevel == Config.HOPE_LEVEL) {
        s = michelleText[4];
      }
      else if (Application.loadedLevel == Config.DANCE_WITH_ME_LEVEL) {
        s = michelleText[5];
      }
    }
    else if (c == Character.CARL_CHAR) {
      if (Application.loadedLevel == Config.ARC_JOURNEY_LEVEL) {
        s = carlText[0];
      }
      else if (Application.loadedLevel == Config.MAN_OF_SORROWS_LEVEL) {
        s = carlText[1];
      }
      else if (Application.loadedLevel == Config.ONLY_ONE_YOU_LEVEL) {
        s = carlText[2];
      }
      else if (Application.loadedLevel == Config.THANK_YOU_LEVEL) {
        s = carlText[3];
      }
      else if (Application.loadedLevel == Config.HOPE_LEVEL) {
        s = carlText[4];
      }
      else if (Application.loadedLevel == Config.DANCE_WITH_ME_LEVEL) {
        s = carlText[5];
      } 
    }
    return s;
  }
}
