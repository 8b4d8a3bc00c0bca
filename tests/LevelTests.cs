/*
 * Plays level scenes 1 and 2 through Program.Run commands and checks ads, the opening sequence,
 * tile matching, shuffles, winning, losing, stars and the replay and back buttons. Each test
 * starts from the menu that GameTest loads, moves time forward with "wait", then reads printed
 * lines, objects reached through Scenes, or the status line Run returns. Scene 1 has six tiles
 * matched in pairs and scene 2 has nine matched in threes. Taps name slots, so after tiles move, a
 * tap reaches whichever tile now stands in that slot.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Use only for tiles whose covers still exist; removed covers are checked with Removed.
    /// </summary>
    private static bool AllCovered(params int[] tiles)
    {
        return tiles.All(k => Scenes.Covers[k].GetComponent<Image>().enabled);
    }

    /// <summary>
    /// Unity's == counts a destroyed object as null, so this is true once the scene has destroyed
    /// each object.
    /// </summary>
    private static bool Removed(params GameObject[] objects)
    {
        return objects.All(o => o == null);
    }

    [Fact]
    public void AdsFollowTheScenes()
    {
        // The menu that GameTest loads has already shown a banner and set isRequestInads.
        Assert.Equal(new[] { "banner shown" }, Printed());
        Assert.True(AdmobControl.instance.isRequestInads);
        Run("scene 1");
        // Every scene change hides and destroys the old banner before the new scene shows its own.
        Assert.Equal(new[] { "banner hidden", "banner destroyed", "banner shown", "sound: Help" }, Printed());
        // Setting the thang trigger directly, without playing the level, is enough for the
        // interstitial to show within 1.1 seconds.
        Find<Animator>("Thang").SetTrigger("thang");
        Run("wait 1.1");
        Assert.Equal(new[] { "Thang: thang", "interstitial shown" }, Printed());
        Run("scene 0");
        Assert.Equal(new[] { "banner hidden", "banner destroyed", "interstitial destroyed", "banner shown" }, Printed());

        // After InadsClean and clearing isRequestInads, ShowInads requests again; the load fails
        // for lack of an ad unit id, yet the interstitial is still shown and the flag is true
        // again. The emptied bannerID makes RequestBanner print nothing.
        AdmobControl admob = AdmobControl.instance;
        admob.InadsClean();
        admob.isRequestInads = false;
        admob.bannerID = "";
        admob.RequestBanner();
        admob.ShowInads();
        Assert.True(admob.isRequestInads);
        Assert.Equal(new[] { "interstitial destroyed", "Interstitial Failed to load: no ad unit id", "interstitial shown" }, Printed());

        // Once InadsID is also empty, requesting and showing print nothing.
        admob.InadsID = "";
        admob.RequestInterstitial();
        admob.ShowInads();
        Assert.Empty(Printed());
    }

    [Fact]
    public void TheLevelOpensWithTheHelpThenReadyThenTheTimer()
    {
        Run("scene 1");
        Readi readi = Find<Readi>("Ready");
        Animator ready = Find<Animator>("Ready");
        Assert.Contains("sound: Help", Printed());
        // hd is hidden between 0.48 and 0.5 seconds after loading, and ready starts between 1.98
        // and 2.04 seconds.
        Run("wait 0.48");
        Assert.True(readi.hd.activeSelf);
        Run("wait 0.02");
        Assert.False(readi.hd.activeSelf);
        Run("wait 1.48");
        Assert.False(ready.Played("ready"));
        Run("wait 0.06");
        Assert.True(ready.Played("ready"));
        // The time is still 60 at 2.94 seconds but 59.94 at 3.04, so the countdown starts about
        // 3.04 - 0.06 = 2.98 seconds after loading.
        Assert.StartsWith("level 1: time 60, ctr 5, slots Cat Dog", Run("tap 0", "tap 1", "wait 0.9"));
        Assert.StartsWith("level 1: time 59.94, ctr 3,", Run("wait 0.1"));
    }

    [Fact]
    public void PairsAreRemovedWhenTheyMatchAndCoveredAgainWhenNot()
    {
        // Tiles 0 and 1 differ, so both are covered again and ctr returns to 0; by then tile 0
        // stands in slot 1.
        Run("scene 1", "wait 3.1", "tap 0", "tap 1", "wait 2.6");
        Assert.True(AllCovered(0, 1));
        Assert.True(Scenes.Tiles[0].transform.position == Scenes.Slots[1]);
        Assert.Equal(0, Scenes.Controller.GetComponent<DiChuyen>().ctr);

        AudioSource match = Find<AudioSource>("AllObject");
        // Slots 1 and 4 now hold tiles 0 and 3, a pair: the match sound plays 0.9 to 1.1 seconds
        // later, the covers go and anh plays, and the pictures are removed a second after that.
        Run("tap 1", "tap 4", "wait 0.9");
        Assert.Equal(0, match.plays);
        Run("wait 0.2");
        Assert.Equal(1, match.plays);
        Assert.True(Removed(Scenes.Covers[0], Scenes.Covers[3]));
        Assert.True(Scenes.Pictures[0].GetComponent<Animator>().Played("anh") && Scenes.Pictures[3].GetComponent<Animator>().Played("anh"));
        Run("wait 1");
        Assert.True(Removed(Scenes.Pictures[0], Scenes.Pictures[3]));
    }

    [Fact]
    public void TriplesAreRemovedOnlyWhenAllThreeMatch()
    {
        // Tiles 0, 3 and 4 are no group, so they are covered again. After the board mirrors, slots
        // 8, 5 and 2 hold tiles 0, 3 and 6, which match.
        Run("scene 2", "wait 3.1", "tap 0", "tap 3", "tap 4", "wait 1.1");
        Assert.True(AllCovered(0, 3, 4));
        Run("wait 1.5", "tap 8", "tap 5", "tap 2", "wait 1.1");
        Assert.True(Removed(Scenes.Covers[0], Scenes.Covers[3], Scenes.Covers[6]));
        Assert.True(AllCovered(1, 2, 4, 5, 7, 8));
    }

    [Fact]
    public void ShufflesRotateOrMirrorTheBoard()
    {
        // For each tile, the slot whose position it equals, or -1 if none.
        int[] standing() => Scenes.Tiles.Select(tile => Array.FindIndex(Scenes.Slots, slot => slot == tile.transform.position)).ToArray();
        void shuffle()
        {
            // Setting lastmove makes the controller shuffle within 1.1 seconds.
            Scenes.Controller.GetComponent<CheckAnh>().lastmove = true;
            Run("wait 1.1");
        }

        Run("scene 1");
        shuffle();
        // In scene 1 one shuffle moves each tile one slot on, with slot 5 wrapping to 0; three
        // shuffles end where one does.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, standing());
        shuffle();
        shuffle();
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 0 }, standing());

        Run("scene 1");
        Moveround moveround = Scenes.Controller.GetComponent<Moveround>();
        // With kieugiuhinh instead of kieuthuong, viTri stays equal to the slots, each doiTuong
        // entry stands at its own slot, and tile 5 comes first.
        moveround.kieuthuong = false;
        moveround.kieugiuhinh = true;
        shuffle();
        DiChuyen diChuyen = Scenes.Controller.GetComponent<DiChuyen>();
        Assert.True(diChuyen.viTri.SequenceEqual(Scenes.Slots));
        Assert.All(Enumerable.Range(0, 6), i => Assert.True(diChuyen.doiTuong[i].transform.position == diChuyen.viTri[i]));
        Assert.Same(Scenes.Tiles[5], diChuyen.doiTuong[0]);

        Run("scene 2");
        shuffle();
        // Scene 2 mirrors: tile k moves to slot 8 - k, and a second shuffle restores the order.
        Assert.Equal(new[] { 8, 7, 6, 5, 4, 3, 2, 1, 0 }, standing());
        shuffle();
        Assert.Equal(Enumerable.Range(0, 9), standing());
    }

    [Fact]
    public void TheLevelIsWonWhenAllMatchInTimeAndLostWhenTimeEndsWithMoreThanThreeLeft()
    {
        // Matching every picture wins and raises soLevel to 1.
        Run("scene 1", "wait 3.1");
        Array.ForEach(Scenes.SpriteNames, Match);
        Assert.True(Find<Animator>("Thang").Played("thang"));
        Assert.Equal(1, ThoiGian.soLevel);

        Run("scene 1", "wait 3.1");
        // With 0.1 seconds left and nothing matched, time runs out: ctr shows -1 and thua plays
        // instead of thang.
        Scenes.Timer.value = 0.1f;
        Assert.Contains("ctr -1,", Run("wait 0.2", "tap 0", "tap 1", "wait 1"));
        Assert.True(Find<Animator>("Thua").Played("thua"));
        Assert.False(Find<Animator>("Thang").Played("thang"));

        // Two pairs matched leaves two tiles covered, which is few enough for running out of time
        // to count as a win.
        Run("scene 1", "wait 3.1");
        Match("Cat");
        Match("Dog");
        Scenes.Timer.value = 0.1f;
        Run("wait 0.2");
        Assert.True(Find<Animator>("Thang").Played("thang"));
        Assert.False(Find<Animator>("Thua").Played("thua"));
    }

    [Fact]
    public void StarsComeAtFourTwoAndNoCoversLeftInPairsAndAtSixThreeAndNoneInTriples()
    {
        // Each group matched adds one star, and that star's sound plays once: in scene 1 at 4, 2
        // and 0 covered tiles, in scene 2 at 6, 3 and 0. With all three stars, Sao1 to Sao3 each
        // hold the scene number.
        foreach (int scene in new[] { 1, 2 })
        {
            Run("scene " + scene, "wait 3.1");
            for (int group = 0; group < 3; group++)
            {
                Assert.EndsWith("stars " + group, Run("wait 0.02"));
                Match(Scenes.SpriteNames[group]);
                Assert.Equal(1, Scenes.LevelStars[group].GetComponent<AudioSource>().plays);
            }
            Assert.EndsWith("stars 3", Run("wait 0.02"));
            Assert.Equal(new[] { scene, scene, scene }, new[] { Sao1.sao1, Sao2.sao2, Sao3.sao3 });
        }
    }

    [Fact]
    public void ReplayPlaysItsSoundAndReloadsTheLevelOneAndAHalfSecondsLater()
    {
        Run("scene 2");
        GameObject controller = Scenes.Controller;
        // Clears the lines printed while loading.
        Printed();
        Run("press replay");
        Assert.Equal(new[] { "sound: Replay" }, Printed());
        // The reload happens between 1.48 and 1.54 seconds, destroying the old controller.
        Run("wait 1.48");
        Assert.False(controller == null);
        Run("wait 0.06");
        Assert.True(controller == null);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BackPlaysItsSoundAndOpensTheMenuOneSecondLater()
    {
        Run("scene 1");
        Printed();
        Run("press back");
        Assert.Equal(new[] { "sound: Back" }, Printed());
        // The menu opens between 0.96 and 1 second after the press.
        Run("wait 0.96");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Run("wait 0.04");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
