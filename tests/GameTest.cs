using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as a new run of the program would: no saved keys, the menu loaded.
/// </summary>
public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        File.Delete("PlayerPrefs.txt");
        Sao1.sao1 = Sao2.sao2 = Sao3.sao3 = ThoiGian.soLevel = 0;
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>The lines printed since the last call.</summary>
    protected string[] Printed()
    {
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        output.GetStringBuilder().Clear();
        return lines;
    }

    /// <summary>Runs the commands and returns the last status line.</summary>
    protected static string Run(params string[] commands)
    {
        string status = null;
        foreach (string command in commands)
        {
            status = Program.Run(command);
        }
        return status;
    }

    protected static T Find<T>(string tag) where T : Component
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
    }

    /// <summary>Taps every covered tile with this picture, wherever it stands, then waits out the turn.</summary>
    protected static void Match(string picture)
    {
        for (int k = 0; k < Scenes.Tiles.Length; k++)
        {
            if (Scenes.Covers[k] != null && Scenes.Pictures[k].GetComponent<Image>().sprite.name == picture)
            {
                Run("tap " + Enumerable.Range(0, Scenes.Slots.Length).First(slot => Program.TileAt(slot) == k));
            }
        }
        Run("wait 2.6");
    }
}
