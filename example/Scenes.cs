// The game's three scenes, made as their scene files would make them: each builder makes one scene's
// objects in order and wires their fields, animation clips and buttons. Program reads back the parts
// below to feed the player's input and to print the status.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Picture i gets name i % 3, so level 1's six tiles hold each name twice and level 2's nine
    /// tiles hold each name three times.
    /// </summary>
    public static readonly string[] SpriteNames = { "Cat", "Dog", "Fish" };
    /// <summary>
    /// These materials are shared by all renderers; each renderer's getter makes its own copy, and
    /// Status compares those copies by name.
    /// </summary>
    public static readonly Material DotOff = new Material("Dot-Off"), DotOn = new Material("Dot-On");
    public static readonly Material Grey = new Material("Grey"), Gold = new Material("Gold");

    /// <summary>The UI buttons of the scene, by the word that presses them.</summary>
    public static Dictionary<string, Action> Buttons;
    /// <summary>
    /// Only Menu sets these; a level leaves them pointing at destroyed objects, and Status reads
    /// them only while scene 0 is active.
    /// </summary>
    public static GameObject Strip, Music;
    public static GameObject[] Dots, Stars;
    public static Slider Volume;
    public static GameObject Controller;
    /// <summary>
    /// The four arrays share one index: tile i has cover i and picture i. Level sets them all.
    /// </summary>
    public static GameObject[] Tiles, Covers, Pictures, LevelStars;
    /// <summary>The tiles' starting places.</summary>
    public static Vector3[] Slots;
    public static Slider Timer;

    /// <summary>
    /// Each new GameObject adds itself to Engine.objects, so whatever is made here belongs to the
    /// scene being built.
    /// </summary>
    private static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Every scene starts here, so buttons and the volume slider left over from the last scene no
    /// longer answer press or volume.
    /// </summary>
    private static void Common()
    {
        Buttons = new Dictionary<string, Action>();
        Volume = null;
        // Touch rays start at the camera's z of -10, so only boxes at z -10 or more can be hit.
        Make("Main Camera", z: -10, tag: "MainCamera").AddComponent<Camera>();
        AdmobControl admob = Make("AdmobControl").AddComponent<AdmobControl>();
        // The ids are not empty, so the ad stub's requests succeed.
        admob.bannerID = "sample-banner-id";
        admob.InadsID = "sample-interstitial-id";
        Make("OnTouchDown").AddComponent<OnTouchDown>();
    }

    public static void Menu()
    {
        Common();
        Music = Make("Music");
        Music.AddComponent<AudioSource>();
        Music.AddComponent<SoundControl>();
        GameObject volume = Make("Volume");
        Volume = volume.AddComponent<Slider>();
        Volume.value = 1;
        volume.AddComponent<AdjSound>();
        Make("Click", tag: "GameObject").AddComponent<AudioSource>();

        // The strip's 1000 by 200 box is centred at the origin, so a touch with x within ±500 and
        // y within ±100 hits it.
        Strip = Make("Pages");
        Dots = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Dots[i] = Make("Dot" + (i + 1));
            Dots[i].AddComponent<Renderer>().material = DotOff;
        }
        ChuyenGround ground = Strip.AddComponent<ChuyenGround>();
        ground.dot = Dots;
        ground.tocdo = 5;
        Strip.AddComponent<ChuyenCanh>();
        Strip.AddComponent<BoxCollider>().size = new Vector3(1000, 200, 0);
        // Each dot's two fields point to the other two dots: dot 0 to dots 1 and 2, dot 1 to 2 and
        // 0, and dot 2 to 0 and 1.
        for (int i = 0; i < 3; i++)
        {
            ChuyenDot chuyenDot = Dots[i].AddComponent<ChuyenDot>();
            chuyenDot.dotcl1 = Dots[(i + 1) % 3];
            chuyenDot.dotcl2 = Dots[(i + 2) % 3];
            chuyenDot.mat1 = DotOff;
            chuyenDot.mat2 = DotOn;
        }

        for (int i = 0; i < 3; i++)
        {
            // The doors stand at x -100, 0 and 100, y 300, outside the strip's box. Their 80 by 80
            // boxes mean a touch at (0, 300) hits Door2.
            GameObject door = Make("Door" + (i + 1), -100 + 100 * i, 300, -1);
            door.AddComponent<Animator>();
            Click click = door.AddComponent<Click>();
            door.AddComponent<BoxCollider>().size = new Vector3(80, 80, 0);
            if (i == 2)
            {
                // Only the third door is given a lock object.
                click.khoa = Make("Lock");
            }
        }

        // L1Sao1, L1Sao2, L1Sao3, L2Sao1, ...: level 1's stars first, as GetSao's arrays need.
        Stars = new GameObject[6];
        // k / 3 picks the level and k % 3 the star, so k = 4 is named L2Sao2.
        for (int k = 0; k < 6; k++)
        {
            Stars[k] = Make("L" + (k / 3 + 1) + "Sao" + (k % 3 + 1));
            Stars[k].AddComponent<Renderer>().material = Grey;
        }
        GetSao getSao = Make("GetSao").AddComponent<GetSao>();
        // Each array holds that star number for level 1 and then for level 2.
        getSao.sao1 = new[] { Stars[0], Stars[3] };
        getSao.sao2 = new[] { Stars[1], Stars[4] };
        getSao.sao3 = new[] { Stars[2], Stars[5] };
        getSao.saovang = Gold;

        Buttons["rate"] = Make("Rate").AddComponent<AnRate>().Luu;
        Gorate store = Make("Store").AddComponent<Gorate>();
        Buttons["store"] = store.Goe;
        Buttons["more"] = store.GoMoreGame;
    }

    /// <summary>Pairs: six tiles, rotated one slot on after each turn.</summary>
    public static void Level1()
    {
        // The pairs level gets 60 seconds on its timer.
        Level(true, 60, move =>
        {
            move.mtron = true;
            move.sobatdau = 0;
            move.sogih = 6;
            move.kieuthuong = true;
            move.cochayngc = true;
            move.sbdcapnhat = 0;
            move.socapnhat = 6;
            move.tocdott = 8;
            move.distance = 10;
        });
    }

    /// <summary>Triples: nine tiles, mirrored after one turn and moved back after the next.</summary>
    public static void Level2()
    {
        // The triples level gets 90 seconds on its timer.
        Level(false, 90, move =>
        {
            move.m2 = true;
            move.sobatdaum2 = 0;
            move.sogihm2 = 9;
            move.tocdott = 400;
        });
    }

    private static void Level(bool hai, float seconds, Action<Moveround> shuffle)
    {
        Common();
        Make("Xsd").AddComponent<Xsd>();
        Make("Match", tag: "AllObject").AddComponent<AudioSource>();

        int count = hai ? 6 : 9;
        Slots = new Vector3[count];
        Tiles = new GameObject[count];
        Covers = new GameObject[count];
        Pictures = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // With pairs, i = 4 sits at (0, -100), and the rows are y 100 and -100. With triples,
            // the rows are y 100, 0 and -100, so i = 7 sits at (0, -100).
            Slots[i] = new Vector3(-100 + 100 * (i % 3), 100 - (hai ? 200 : 100) * (i / 3), 0);
            // Each tile starts on its own slot, so at first TileAt(i) is i.
            Tiles[i] = Make("Tile" + i, Slots[i].x, Slots[i].y);
            Covers[i] = Make("Cover" + i);
            Covers[i].AddComponent<Image>();
            Pictures[i] = Make("Picture" + i);
            Pictures[i].AddComponent<Image>().sprite = new Sprite(SpriteNames[i % 3]);
            Animator animator = Pictures[i].AddComponent<Animator>();
            // While the animator is disabled, its triggers are ignored. Once enabled, "anh" sends
            // lmove at 0.5 s and Des at 1 s to the picture's own scripts.
            animator.enabled = false;
            animator.clips["anh"] = new[] { (0.5f, "lmove"), (1f, "Des") };
            Pictures[i].AddComponent<HienAnh>().Ground = Covers[i];
        }

        Controller = Make("GameController", tag: "GameController");
        Anh anh = Controller.AddComponent<Anh>();
        anh.hai = hai;
        anh.hinhAnh = Pictures;
        // A copy: Moveround may reorder DiChuyen's array, while Tiles keeps each tile with its cover.
        Controller.AddComponent<DiChuyen>().doiTuong = (GameObject[])Tiles.Clone();
        CheckAnh checkAnh = Controller.AddComponent<CheckAnh>();
        checkAnh.ground = Covers;
        checkAnh.tgcho = 1;
        Moveround moveround = Controller.AddComponent<Moveround>();
        moveround.ganround = true;
        moveround.tgcho = 1;
        // The level-specific fields are set after the shared ones above.
        shuffle(moveround);
        Timer = Make("Timer").AddComponent<Slider>();
        // Status prints this value as the level's time.
        Timer.value = seconds;
        Controller.AddComponent<ThoiGian>().thoiGian = Timer;

        GameObject help = Make("Help");
        help.AddComponent<AudioSource>();
        // Ftiii is given its own object as ihd.
        help.AddComponent<Ftiii>().ihd = help;
        GameObject ready = Make("Ready", tag: "Ready");
        // The "ready" trigger sends cai to Readi one second after it starts.
        ready.AddComponent<Animator>().clips["ready"] = new[] { (1f, "cai") };
        ready.AddComponent<Readi>().hd = help;
        foreach (string end in new[] { "Thang", "Thua" })
        {
            GameObject screen = Make(end, tag: end);
            // The tag matches the object's name, while the trigger is the lower-case name
            // ("thang", "thua"); either trigger calls LoadS after one second.
            screen.AddComponent<Animator>().clips[end.ToLowerInvariant()] = new[] { (1f, "LoadS") };
            screen.AddComponent<Load>();
        }

        LevelStars = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            // Only the first star carries the Sao1 tag.
            LevelStars[k] = Make("Sao" + (k + 1), tag: k == 0 ? "Sao1" : "Untagged");
            // Status counts a star once its "sao1" clip has been triggered.
            LevelStars[k].AddComponent<Animator>().clips["sao1"] = new[] { (0.5f, "Sao") };
            LevelStars[k].AddComponent<AudioSource>();
            LevelStars[k].AddComponent<SoundSao>();
        }
        LevelStars[0].AddComponent<Sao1>();
        LevelStars[1].AddComponent<Sao2>();
        LevelStars[2].AddComponent<Sao3>();

        GameObject replay = Make("Replay");
        replay.AddComponent<AudioSource>();
        Buttons["replay"] = replay.AddComponent<RePlay>().HitReplay;
        GameObject back = Make("Back");
        back.AddComponent<AudioSource>();
        Buttons["back"] = back.AddComponent<Exit>().HitBack;
    }
}
