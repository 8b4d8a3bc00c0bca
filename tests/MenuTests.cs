/*
 * Checks the menu scene through Program.Run commands and the prefs it saves: page swipes, doors,
 * stars left by the last level, the music slider and the rate and store buttons. Saved keys are
 * read back from PlayerPrefs.txt, which GameTest deletes before each test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SwipesTurnThePagesAndTheSavedPageOpensTheMenu()
    {
        // A saved trm of 1 opens page 2 with the strip at x -50. A 10-unit swipe does not turn the
        // page; a 40-unit one moves to page 3 at x -100, lights the third dot and saves trm=2.
        PlayerPrefs.SetInt("trm", 1);
        Assert.StartsWith("menu: page 2, strip x -50,", Run("scene 0"));
        Assert.StartsWith("menu: page 2, strip x -50,", Run("swipe 0 0 -10 0"));

        Run("swipe 0 0 -40 0", "wait 3");
        Assert.Equal(new[] { "Dot-Off (Instance)", "Dot-Off (Instance)", "Dot-On (Instance)" },
            Scenes.Dots.Select(dot => dot.GetComponent<Renderer>().material.name));
        Assert.Equal(-100, Scenes.Strip.transform.position.x, 0.01);
        Assert.Contains("trm=2", File.ReadAllLines("PlayerPrefs.txt"));

        Assert.StartsWith("menu: page 3,", Run("swipe 0 0 -40 0"));
        Assert.StartsWith("menu: page 2,", Run("swipe 0 0 40 0"));
    }

    [Fact]
    public void AnUnlockedDoorOpensWithTheClickSoundAndTheLockedDoorDoesNothing()
    {
        // The left door opens with dor and one click; touching the right door prints nothing and
        // adds no play.
        AudioSource click = Find<AudioSource>("GameObject");
        Printed();
        Run("touch -100 300");
        Assert.Equal(new[] { "Door1: dor", "sound: Click" }, Printed());
        Run("touch 100 300");
        Assert.Empty(Printed());
        Assert.Equal(1, click.plays);
    }

    [Fact]
    public void TheMenuSavesAndPaintsTheStarsThatTheLastLevelLeft()
    {
        // Loading the menu saves L2Sao1 and L2Sao2 as 2 and paints them as stars; Sao3, still 0,
        // gets no saved key.
        Sao1.sao1 = 2;
        Sao2.sao2 = 2;
        Assert.EndsWith("stars L1 --- L2 **-", Run("scene 0"));
        string[] saved = File.ReadAllLines("PlayerPrefs.txt");
        Assert.Contains("L2Sao1=2", saved);
        Assert.Contains("L2Sao2=2", saved);
        Assert.DoesNotContain(saved, key => key.StartsWith("L2Sao3"));
    }

    [Fact]
    public void TheSliderSetsTheMusicVolume()
    {
        Run("volume 0.25");
        Assert.Equal(0.25f, Scenes.Music.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void RateSavesSteAndEachStoreButtonOpensItsOwnPage()
    {
        // Rate saves ste as 1 and prints nothing; store and more each print one open line, for the
        // app's page and the developer's page.
        Printed();
        Run("press rate", "press store", "press more");
        Assert.Equal(1, PlayerPrefs.GetInt("ste"));
        string[] opened = Printed();
        Assert.Equal(2, opened.Length);
        Assert.StartsWith("open: https://play.google.com/store/apps/details?id=", opened[0]);
        Assert.StartsWith("open: https://play.google.com/store/apps/dev?id=", opened[1]);
    }
}
