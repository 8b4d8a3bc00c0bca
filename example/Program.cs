// The start: plays the engine's part for the game's scripts. It registers the scenes, loads the menu,
// then reads a player's commands from standard input, one a line, runs the frames they take and
// prints one status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Seconds per simulated frame, so "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    public const float Frame = 0.02f;

    /// <summary>
    /// The keys are the accepted commands, and each usage's word count sets how many words a line
    /// must have: "swipe X1 Y1 X2 Y2" is five words, so swipe takes exactly four numbers.
    /// </summary>
    private static readonly Dictionary<string, string> Usage = new Dictionary<string, string>
    {
        { "scene", "scene N" }, { "wait", "wait S" }, { "tap", "tap N" }, { "touch", "touch X Y" },
        { "swipe", "swipe X1 Y1 X2 Y2" }, { "press", "press replay|back|rate|store|more" }, { "volume", "volume V" },
    };

    public static void Main()
    {
        // The menu scene must exist before the first command is read, and the frame that Start
        // runs is the one that builds it.
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            line = line.Trim();
            // Blank lines and lines starting with # print nothing, not even a status line.
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                Console.WriteLine(Run(line));
            }
        }
    }

    public static void Start()
    {
        Engine.Start(Scenes.Menu, Scenes.Level1, Scenes.Level2);
        SceneManager.LoadScene(0);
        Frames(1);
    }

    /// <summary>Carries out one command; returns the status line, or one line that says what is wrong.</summary>
    public static string Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (!Usage.TryGetValue(word[0], out string usage))
        {
            return "unknown command: " + word[0];
        }
        // Indexed like word, so number[1] is the first argument and number[0] stays 0.
        float[] number = new float[word.Length];
        bool read = word.Length == usage.Split(' ').Length;
        // The argument of press is a button word, so it is never parsed as a number.
        for (int i = 1; read && word[0] != "press" && i < word.Length; i++)
        {
            // The invariant culture makes "0.5" parse the same under any locale; one word that
            // does not parse ends the loop and gives the usage line.
            read = float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out number[i]);
        }
        if (!read)
        {
            return "usage: " + usage;
        }
        // Read before the command runs, so tap is checked against the scene that was active when
        // the line arrived.
        bool menu = SceneManager.GetActiveScene().buildIndex == 0;
        switch (word[0])
        {
            case "scene":
                // Only exactly 0, 1 or 2 pass, so "1.5" is refused; the load itself happens in the
                // frame that Frames(1) runs next.
                if (number[1] != 0 && number[1] != 1 && number[1] != 2)
                {
                    return "no scene " + word[1] + ": 0 is the menu, 1 and 2 the levels";
                }
                SceneManager.LoadScene((int)number[1]);
                Frames(1);
                break;
            case "wait":
                // wait 0.5 gives 25 frames, while wait 0.01 rounds to 0 and a negative wait gives
                // a negative count, so neither runs a frame.
                Frames((int)Math.Round(number[1] / Frame));
                break;
            case "tap":
                // The slot must be a whole index into Slots, so 2.5 fails the % 1 test; in the
                // menu, every tap is refused.
                if (menu || number[1] < 0 || number[1] >= Scenes.Slots.Length || number[1] % 1 != 0)
                {
                    return "no slot " + word[1] + " in this scene";
                }
                // Tiles may have moved off their starting places, so the slot is mapped to the
                // tile now nearest it, and that tile's index also picks its cover.
                GameObject cover = Scenes.Covers[TileAt((int)number[1])];
                // This is also true once the cover has been destroyed, because a destroyed object
                // equals null.
                if (cover == null)
                {
                    return "slot " + word[1] + ": its cover is gone";
                }
                // The tile's button, as the scene wires it, hides its cover.
                cover.GetComponent<Image>().enabled = false;
                Frames(1);
                break;
            case "touch":
                // The touch is two frames, Began and then Ended, both at the same point.
                Touch(TouchPhase.Began, number[1], number[2]);
                Touch(TouchPhase.Ended, number[1], number[2]);
                break;
            case "swipe":
                // The swipe is three frames: Began at the first point, then Moved and Ended at the
                // second.
                Touch(TouchPhase.Began, number[1], number[2]);
                Touch(TouchPhase.Moved, number[3], number[4]);
                Touch(TouchPhase.Ended, number[3], number[4]);
                break;
            case "press":
                // Buttons holds only the current scene's buttons, so replay and back fail in the
                // menu, and rate, store and more fail in a level.
                if (!Scenes.Buttons.TryGetValue(word[1], out Action onClick))
                {
                    return "no " + word[1] + " button in this scene";
                }
                onClick();
                Frames(1);
                break;
            case "volume":
                if (Scenes.Volume == null)
                {
                    return "no volume slider in this scene";
                }
                Scenes.Volume.value = number[1];
                Frames(1);
                break;
        }
        // Only a command that succeeded ends with a status line.
        return Status();
    }

    /// <summary>The tile standing at a slot: the one nearest to it.</summary>
    public static int TileAt(int slot)
    {
        // Every tile index is sorted by its distance to the slot, and OrderBy keeps ties in index
        // order, so the lower tile wins a tie.
        return Enumerable.Range(0, Scenes.Tiles.Length).OrderBy(k => (Scenes.Tiles[k].transform.position - Scenes.Slots[slot]).magnitude).First();
    }

    public static string Status()
    {
        int scene = SceneManager.GetActiveScene().buildIndex;
        if (scene == 0)
        {
            // The Renderer getter names its copy "Dot-On (Instance)". FindIndex gives -1 when no
            // dot is lit, so page 0 means no page and the first dot is page 1.
            int page = Array.FindIndex(Scenes.Dots, d => d.GetComponent<Renderer>().material.name == "Dot-On (Instance)") + 1;
            // A group label comes before stars 0 and 3, and each star is * when gold, giving for
            // example " L1 **- L2 ---".
            string stars = string.Concat(Scenes.Stars.Select((star, k) => (k % 3 == 0 ? " L" + (k / 3 + 1) + " " : "")
                + (star.GetComponent<Renderer>().material.name == Scenes.Gold.name + " (Instance)" ? "*" : "-")));
            return string.Format(CultureInfo.InvariantCulture, "menu: page {0}, strip x {1:0.##}, music volume {2:0.##}, stars{3}",
                page, Scenes.Strip.transform.position.x, Scenes.Music.GetComponent<AudioSource>().volume, stars);
        }
        // For each slot in order, the word is "--" when the nearest tile's cover is gone, "##"
        // when the cover is shown, and otherwise the sprite name of that tile's picture.
        string slots = string.Join(" ", Enumerable.Range(0, Scenes.Slots.Length).Select(slot =>
        {
            int k = TileAt(slot);
            return Scenes.Covers[k] == null ? "--" : Scenes.Covers[k].GetComponent<Image>().enabled ? "##"
                : Scenes.Pictures[k].GetComponent<Image>().sprite.name;
        }));
        // The stars count is the number of level stars whose Animator has played its "sao1"
        // trigger.
        return string.Format(CultureInfo.InvariantCulture, "level {0}: time {1:0.##}, ctr {2}, slots {3}, stars {4}",
            scene, Scenes.Timer.value, Scenes.Controller.GetComponent<DiChuyen>().ctr, slots,
            Scenes.LevelStars.Count(star => star.GetComponent<Animator>().Played("sao1")));
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.RunFrame(Frame);
        }
    }

    /// <summary>Runs one frame that carries this touch.</summary>
    private static void Touch(TouchPhase phase, float x, float y)
    {
        // Only this one frame sees the touch, and later frames see touchCount 0, while
        // mousePosition keeps this touch's point.
        Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector3(x, y, 0) } };
        Frames(1);
        Input.touches = new UnityEngine.Touch[0];
    }
}
