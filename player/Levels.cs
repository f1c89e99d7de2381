// The level builders: for each level in Config (0 to 11) and each of the author's test scenes,
// the objects that the game's scripts look for, with their tags, cameras, colliders at screen
// areas (mouse coordinates, 1280x800), prefabs and inspector values. Art and sound are blank
// placeholders named after what they stand for.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder adds the objects of one level. Fill then sets the named inspector fields and fills
/// the empty ones.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Read only when a level builder runs, so Program sets it before any level loads. Altar, News
    /// and Offers append "/name" to it, so it must carry no trailing slash; Program trims one.
    /// </summary>
    public static string Server;
    /// <summary>CRC-32 of stubs/InfoServer/offers.bundle, as the inspector would hold it.</summary>
    public const string OffersCrc = "4068423999";
    /// <summary>
    /// The same two skin objects go to every script and outlive level loads. A font size that one
    /// script writes into a skin's label stays for all the others.
    /// </summary>
    static readonly GUISkin skin = new GUISkin("skin"), skin2 = new GUISkin("skin2");
    /// <summary>
    /// These three arrays are parallel and indexed by song level minus one. Level 2 gives "Man of
    /// Sorrows", "ManOfSorrows" (level name and script prefix) and "Mos" (collision handler and
    /// fallback musician prefix). They must stay in the same order.
    /// </summary>
    static readonly string[] songs = { "Arc Journey", "Man of Sorrows", "Only One You", "Thank You", "Hope", "Dance With Me" };
    static readonly string[] scripts = { "ArcJourney", "ManOfSorrows", "OnlyOneYou", "ThankYou", "Hope", "DanceWithMe" };
    static readonly string[] handlers = { "ArcJourney", "Mos", "OnlyOneYou", "ThankYou", "Hope", "DanceWithMe" };
    /// <summary>
    /// The index fixes each musician's place on the stage in Musician, and index 0 is the one
    /// swapped out in levels 2 and 5.
    /// </summary>
    static readonly string[] band = { "Garnono", "Michelle", "Marisa", "Carl" };

    /// <summary>
    /// Only maps level numbers and names to builders. No builder runs here; each runs when its
    /// level is loaded.
    /// </summary>
    public static void Register()
    {
        Host.RegisterLevel(0, "Menu", Menu);
        for (int i = 1; i <= 6; i++)
        {
            // A per-iteration copy is needed because a for loop variable is shared by all lambdas.
            // Without it, every song builder would see 7.
            int song = i;
            Host.RegisterLevel(song, scripts[song - 1], () => Song(song));
        }
        Host.RegisterLevel(7, "Credits", () => Video("credits movie"));
        Host.RegisterLevel(8, "Altar", Altar);
        Host.RegisterLevel(9, "News", News);
        Host.RegisterLevel(10, "Offers", Offers);
        Host.RegisterLevel(11, "Video", () => Video("meh movie"));
        // Test scenes 100 to 105 add a script found by name. If no such type exists, Add returns
        // null and the scene is a bare object.
        Host.RegisterLevel(100, "Test", () => Add(Obj("Test"), "Test"));
        Host.RegisterLevel(101, "MainMenu", () => Add(Obj("MainMenu"), "MainMenu"));
        // The "go" field is given an inactive object. Every other empty field gets its default
        // from Fill.
        Host.RegisterLevel(102, "DwmTest", () => Fill(Add(Obj("DwmTest"), "DwmTest"), "go", Obj("go", active: false)));
        Host.RegisterLevel(103, "DanceWithMeTest", () => GuitarTest("DanceWithMeTest", "garnonoGuitarPrefab1a", Obj("garnonoGuitarPrefab1a", active: false), "garnonoGuitarPrefab1b", Obj("garnonoGuitarPrefab1b"),
            "garnonoGuitarPrefab2", Host.Prefab(Obj("guitar 2")), "garnonoGuitarPrefab3", Host.Prefab(Obj("guitar 3")), "garnonoFingerPluckPrefab1", Host.Prefab(Obj("finger pluck 1")),
            "garnonoFingerPluckPrefab2", Host.Prefab(Obj("finger pluck 2")), "garnonoFingerPluckPrefab3", Host.Prefab(Obj("finger pluck 3")), "guitarPickPrefab", Host.Prefab(Obj("pick"))));
        // Only the part 3 pick array is set here. Fill gives every other GameObject field a blank
        // prefab named after the field.
        Host.RegisterLevel(104, "DanceWithMeTest1", () => GuitarTest("DanceWithMeTest1", "garnonoGuitarPickPart3Prefabs", Parts("pick part 3")));
        Host.RegisterLevel(105, "WWWTest", () => Add(Obj("WWWTest"), "WWWTest"));
    }

    // ---- helpers ----

    static GameObject Obj(string name, string tag = null, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.SetParent(parent.transform);
        // Inactive objects, such as the three Parts, stay hidden until a script or builder
        // activates them.
        go.SetActive(active);
        return go;
    }

    static Component Add(GameObject go, string type)
    {
        // Looks in the game's scripts first, then in the engine. If neither has the name, nothing
        // is added and null comes back. Song relies on that null to fall back to the handler
        // prefix, and Podium passes "-" to add nothing.
        Type t = Type.GetType(type + ", Assembly-CSharp") ?? Type.GetType("UnityEngine." + type + ", UnityEngine");
        return t == null ? null : go.AddComponent(t);
    }

    /// <summary>
    /// The rectangle is in mouse coordinates and belongs to the cameras passed. Monitor's 1100,
    /// 600, 150, 150 covers x 1100 to 1250 and y 600 to 750.
    /// </summary>
    static Collider Area(GameObject go, float x, float y, float w, float h, params Camera[] cams)
    {
        Collider c = go.AddComponent<Collider>();
        c.screenArea = new Rect(x, y, w, h);
        c.cameras = cams;
        return c;
    }

    static GameObject[] Parts(string name)
    {
        // All three start inactive. The level 6 builder activates the first one of its pick array.
        return new[] { Obj(name + " a", active: false), Obj(name + " b", active: false), Obj(name + " c", active: false) };
    }

    /// <summary>
    /// Sets the named inspector fields that the script has, then gives every field still empty its placeholder: skins,
    /// clips named after the field, blank prefabs, and three-part arrays.
    /// </summary>
    static Component Fill(Component script, params object[] values)
    {
        // A null script from a failed Add passes straight through, so Fill(Add(...)) chains never
        // throw for a missing type.
        if (script == null) return null;
        // Values are read as name/value pairs, and a trailing odd entry is ignored. A name the
        // script lacks is skipped by the null-conditional call. A value of the wrong type makes
        // SetValue throw.
        for (int i = 0; i + 1 < values.Length; i += 2)
            script.GetType().GetField((string)values[i])?.SetValue(script, values[i + 1]);
        // This runs after the explicit values, so only fields still null get defaults. GUISkin,
        // AudioClip, GameObject and GameObject[] fields are filled; other reference fields stay
        // null, and value types are left unchanged.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GUISkin)) f.SetValue(script, skin);
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip(f.Name));
            else if (f.FieldType == typeof(GameObject)) f.SetValue(script, Host.Prefab(Obj(f.Name)));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(script, Parts(f.Name));
        }
        return script;
    }

    static void GuitarTest(string type, params object[] values)
    {
        // The object, its script type and the scene share one name, and the AudioSource sits
        // beside the script.
        GameObject go = Obj(type);
        go.AddComponent<AudioSource>();
        Fill(Add(go, type), values);
    }

    // ---- level 0: the menu ----

    static void Menu()
    {
        Obj("MainCamera", "MainCamera").AddComponent<Camera>();
        // The camera is found again by the tag Obj just set, so that tag must match.
        Add(GameObject.FindGameObjectWithTag("MainCamera"), "MenuCameraMovement");
        GameObject menu = Obj("Menu", "SceneRoot");
        AudioSource music = menu.AddComponent<AudioSource>();
        music.clip = new AudioClip("menu music");
        menu.AddComponent<ScreenFader>();
        var images = new Texture[songs.Length];
        // One 256x128 texture per title, in songs order. songImages[i] therefore belongs to song
        // level i + 1.
        for (int i = 0; i < songs.Length; i++) images[i] = new Texture(songs[i], 256, 128);
        // About Garnono opens a complete Garnono podium, built the same way as the song levels'
        // podiums.
        Fill(menu.AddComponent<MenuScript>(), "songImages", images, "guiSkin2", skin2, "aboutGarnonoPrefab", Podium("Garnono"));
        Obj("ScreenFader", "ScreenFader").AddComponent<ScreenFader>();
        Obj("MessageReceiver", "MessageReceiver").AddComponent<MainSceneMessageReceiver>();
        // Started only after every object of the menu exists.
        music.Play();
    }

    // ---- levels 1 to 6: the songs ----

    static void Song(int level)
    {
        string name = scripts[level - 1], handler = handlers[level - 1];
        var cams = new List<Camera>();
        // Each rig adds its camera to cams. The stage colliders later use all of these cameras,
        // including level 6's outro and switch cameras.
        Func<string, string, bool, GameObject> rig = (rigName, tag, active) =>
        {
            GameObject go = Obj(rigName, tag, active: active);
            cams.Add(go.AddComponent<Camera>());
            go.AddComponent<Animator>();
            return go;
        };
        // This one fader instance is shared by the song script, the collision handler and, on
        // level 6, the outro camera.
        GameObject fader = Obj("ScreenFader", "ScreenFader");
        fader.AddComponent<ScreenFader>();
        var values = new List<object> {
            "introCameraPrefab", rig("IntroCamera", "IntroCamera", true),
            "centerCameraPrefab", rig("CenterCamera", "CenterCamera", false),
            "leftCameraPrefab", rig("LeftCamera", "LeftCamera", false),
            "rightCameraPrefab", rig("RightCamera", "RightCamera", false),
            "audienceCameraPrefab", rig("AudienceCamera", "AudienceCamera", false),
            "screenFaderPrefabInstance", fader };
        if (level == 6)
        {
            GameObject chandelier = Obj("Chandelier");
            GameObject curtain = Obj("Curtain", parent: chandelier);
            curtain.transform.localPosition = new Vector3(0, 12, 0);
            curtain.AddComponent<DanceWithMeCurtain>();
            GameObject outro = rig("OutroCamera", "OutroCamera", false);
            outro.AddComponent<Animation>();
            Fill(outro.AddComponent<DwmOutroCamera>(), "screenFaderPrefabInstance", fader);
            // The Parts array must be the last element added. The next line reaches it through
            // values[values.Count - 1] to activate its first part.
            values.AddRange(new object[] {
                "switchCameraRight", rig("SwitchCameraRight", "SwitchCamera", false),
                "switchCameraLeft", rig("SwitchCameraLeft", "SwitchCamera", false),
                "chandilierPrefabInstance", chandelier, "outroCamera", outro,
                "garnonoGuitarPickPart1Prefabs", Parts("garnonoGuitarPickPart1Prefabs") });
            ((GameObject[])values[values.Count - 1])[0].SetActive(true);
            // The three prefabs get the scripts DanceWithMeFingerPluckPart1Garnono to
            // Part3Garnono, under the fields garnonoFingerPluckPrefab1 to 3.
            for (int part = 1; part <= 3; part++)
            {
                GameObject pluck = Obj("Garnono finger pluck " + part);
                pluck.AddComponent<Animator>();
                Add(pluck, "DanceWithMeFingerPluckPart" + part + "Garnono");
                values.AddRange(new object[] { "garnonoFingerPluckPrefab" + part, Host.Prefab(pluck) });
            }
        }
        if (level == 1)
        {
            GameObject audience = Obj("Audience");
            audience.AddComponent<AudioSource>();
            Fill(audience.AddComponent<Audience>(), "cheersClip", new AudioClip("cheers"));
            Obj("StageCurtain").AddComponent<Curtain>();
            Obj("Spotlight").AddComponent<SpotlightScript>();
            GameObject light = Obj("HouseLight");
            light.AddComponent<Light>();
            light.AddComponent<LightFade>();
        }

        // Man of Sorrows and Hope swap Garnono for this prefab, which plays his part from the swap on.
        Camera[] stage = cams.ToArray();
        // The stage array above is taken after every rig call, so all later colliders answer
        // through every camera. Levels 2 and 5 give Garnono's part to a prefab instead of a stage
        // script.
        bool swap = level == 2 || level == 5;
        if (swap)
        {
            GameObject garnono = Musician(0, stage);
            // The script name is the handler prefix plus the name: "MosGarnono" on level 2,
            // "HopeGarnono" on level 5. The field differs by level.
            Add(garnono, handler + band[0]);
            values.AddRange(new object[] { level == 2 ? "garnonoFingeringGuitar" : "garnonoFingerPluckPrefab", Host.Prefab(garnono) });
        }

        GameObject root = Obj("SceneRoot", "SceneRoot");
        root.AddComponent<AudioSource>();
        Obj("Title", parent: root).AddComponent<GUIText>();
        // The song script is added after values is complete, for example "ThankYouScript" on level
        // 4.
        Fill(Add(root, name + "Script"), values.ToArray());
        // Each of the four Podium calls builds a fresh prefab. The about-song prefab carries, for
        // example, "HopeAboutSong".
        Fill(Add(root, handler + "CollisionHandler"), "screenFaderPrefabInstance", fader,
            "garnonoPodiumPrefab", Podium("Garnono"), "michellePodiumPrefab", Podium("Michelle"),
            "marisaPodiumPrefab", Podium("Marisa"), "carlPodiumPrefab", Podium("Carl"),
            "aboutSongPrefab", AboutSong(name));

        // Musician runs before the swap check, so Garnono still gets a stage object with its
        // collider on levels 2 and 5. It just gets no script here.
        for (int i = 0; i < band.Length; i++)
        {
            GameObject musician = Musician(i, stage);
            if (swap && i == 0) continue;
            // Tries the song-named script first, such as "ThankYouCarl". On level 2
            // "ManOfSorrowsCarl" is tried, then "MosCarl".
            if (Add(musician, name + band[i]) == null) Add(musician, handler + band[i]);
        }
        // Stage is a full-width strip from y 100 to 240, below the musicians' areas.
        Area(Obj("Monitor", "Monitor"), 1100, 600, 150, 150, stage);
        Area(Obj("Stage"), 0, 100, 1280, 140, stage);
        Obj("MessageReceiver", "MessageReceiver").AddComponent<MainSceneMessageReceiver>();
    }

    /// <summary>A musician on the stage, tagged with their name, with a collider at their place.</summary>
    static GameObject Musician(int i, Camera[] stage)
    {
        GameObject musician = Obj(band[i], band[i]);
        musician.AddComponent<Animator>();
        // x = 100 + 250 * i puts Garnono at 100, Michelle at 350, Marisa at 600 and Carl at 850.
        // Each area is 200 wide, leaving 50-pixel gaps, and spans y 250 to 550.
        Area(musician, 100 + 250 * i, 250, 200, 300, stage);
        return musician;
    }

    static GameObject AboutSong(string name)
    {
        GameObject about = Obj(name + " about song");
        Fill(Add(about, name + "AboutSong"));
        return Host.Prefab(about);
    }

    /// <summary>A musician's podium: its camera, lights, the musician playing, and the instruments to click.</summary>
    static GameObject Podium(string who)
    {
        // Every part except the hover table hangs under this root. Scripts tell the parts apart by
        // tag.
        GameObject root = Obj(who + " podium", "RootPodiumPrefab");
        GameObject camObj = Obj("PodiumCamera", "PodiumCamera", root);
        Camera cam = camObj.AddComponent<Camera>();
        camObj.AddComponent<PodiumCamera>();
        Obj("BackdropLight", "BackdropLight", root).AddComponent<Light>();
        GameObject rotating = Obj("RotatingLight", parent: root);
        rotating.AddComponent<Light>();
        rotating.AddComponent<RotatingLight>();
        GameObject model = Obj(who + " playing", parent: root);
        model.AddComponent<Animator>();
        // "-" matches no type, so Garnono's model gets no playing script.
        Add(model, who == "Michelle" ? "MichelleFlutePlay" : who == "Marisa" ? "MarisaPlayKeyboard" : who == "Carl" ? "CarlPlayConga" : "-");
        // The handler may be null if the type is missing; Fill then does nothing.
        Component handler = Add(root, who + "PodiumCollisionHandler");
        if (who == "Garnono")
        {
            // These areas answer only through the podium camera. The hover table's own area
            // repeats the small table's rectangle but belongs to its PickCamera.
            Area(Obj("Guitar", "GarnonoPodiumCollision", root), 100, 100, 300, 300, cam);
            Area(Obj("SmallTable", "SmallTablePodium", root), 500, 100, 200, 200, cam);
            // Not parented to root; it becomes its own prefab, handed to the handler as
            // smallTablePodiumPrefab.
            GameObject table = Obj("HoverSmallTable", "RootHoverSmallTable");
            Camera pickCam = Obj("PickCamera", "PickCamera", table).AddComponent<Camera>();
            Area(Obj("Table", "HoverSmallTableCollision", table), 500, 100, 200, 200, pickCam);
            Fill(table.AddComponent<HoverSmallTable>(), "pickPodiumPrefab", Hover("HoverPick", true));
            Fill(handler, "guitarPodiumPrefab", Hover("HoverGuitar", false), "smallTablePodiumPrefab", Host.Prefab(table));
        }
        else
        {
            // Holds the object name, tag and handler field. Any name other than Michelle or Marisa
            // falls through to congas.
            string[] instrument = who == "Michelle" ? new[] { "Flute", "MichellePodiumCollision", "flutePodiumPrefab" }
                : who == "Marisa" ? new[] { "Keyboard", "KeyboardPodium", "keyboardPodiumPrefab" }
                : new[] { "Congas", "CongasPodium", "congasPodiumPrefab" };
            Area(Obj(instrument[0], instrument[1], root), 100, 100, 300, 300, cam);
            Fill(handler, instrument[2], Hover("Hover" + instrument[0], false));
        }
        return Host.Prefab(root);
    }

    /// <summary>An instrument's close-up: the spinning instrument's body and the trigger that lifts it.</summary>
    static GameObject Hover(string tag, bool bounce)
    {
        // The tag is also the object name and the script type, such as "HoverFlute" or
        // "HoverPick".
        GameObject root = Obj(tag, tag);
        Fill(Add(root, tag));
        root.AddComponent<Rigidbody>();
        root.AddComponent<Collider>();
        // The root keeps a solid collider, while this child's collider is a trigger. The pick's
        // trigger bounces; the others light up.
        GameObject lift = Obj(tag + " lift", parent: root);
        lift.AddComponent<Collider>().isTrigger = true;
        if (bounce) lift.AddComponent<Bounce>();
        else lift.AddComponent<HoverLight>();
        return Host.Prefab(root);
    }

    // ---- levels 7 to 11 ----

    static void Video(string movie)
    {
        GameObject screen = Obj("MovieScreen");
        screen.AddComponent<Renderer>();
        // The texture is named after the movie, "credits movie" for level 7 and "meh movie" for
        // level 11.
        Fill(screen.AddComponent<VideoScript>(), "movTexture", new MovieTexture(movie));
    }

    static void Altar()
    {
        Obj("MainCamera", "MainCamera").AddComponent<Camera>();
        GameObject manager = Obj("SongManager");
        manager.AddComponent<AudioSource>();
        Obj("Greeting", parent: manager).AddComponent<GUIText>();
        var clips = new AudioClip[songs.Length];
        // One clip per song title, in the same order as the menu images.
        for (int i = 0; i < songs.Length; i++) clips[i] = new AudioClip(songs[i]);
        Fill(manager.AddComponent<SongManager>(), "songs", clips);
        GameObject prayers = Obj("PrayerRequests");
        Fill(prayers.AddComponent<PrayerRequestLoader>(), "myUrl", Server + "/prayers.txt");
        GameObject bible = Obj("Bible");
        bible.AddComponent<BibleDb>();
        Fill(bible.AddComponent<BibleBooksHandler>());
        // The manager sits on the MessageReceiver-tagged object because BibleBooksHandler sends
        // CloseBible to that tag. Both windows are turned into prefabs for it to instantiate.
        Fill(Obj("MessageReceiver", "MessageReceiver").AddComponent<AltarManager>(),
            "prayerRequestPrefab", Host.Prefab(prayers), "biblePrefab", Host.Prefab(bible));
    }

    static void News()
    {
        Obj("MainCamera", "MainCamera").AddComponent<Camera>();
        Fill(Obj("News").AddComponent<NewsScript>(), "myUrl", Server + "/news.txt");
    }

    static void Offers()
    {
        Camera cam = Obj("MainCamera", "MainCamera").AddComponent<Camera>();
        GameObject offers = Obj("Offers");
        Fill(offers.AddComponent<OffersScript>(), "myUrl", Server + "/offers.txt");
        // The CRC goes in as text and the version as the int 1. The loader also gets the scene's
        // main camera.
        Fill(offers.AddComponent<OffersLoader>(), "url", Server + "/offers.bundle", "crcStr", OffersCrc, "version", 1, "sceneCamera", cam);
    }
}
