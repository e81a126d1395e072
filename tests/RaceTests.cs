/*
 * Plays race tracks chosen through selectedMap and checks the level kept, the skin, ring counting,
 * the clock, the result screen, medals, pay, highscores, pausing and the tutorial. Race stores the
 * track before opening its scene, and Finish builds on Race, so every result test goes through the
 * same setup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play
{
    static void Race(int track, params string[] commands)
    {
        // The track is stored before the scene opens so the scene can read it; above 9 it opens
        // scene "5", so track 12 gives "5" and track 9 gives "4".
        PlayerPrefs.SetInt("selectedMap", track);
        Open(track > 9 ? "5" : "4", commands);
    }

    // Flies the track's three rings and enters the finish with the clock at time.
    static void Finish(int track, float time)
    {
        Race(track, "wait 0.04", "enter RingTrigger1", "enter RingTrigger2", "enter RingTrigger3");
        // Set only after the rings, so the result rests on this value and not on the seconds the
        // commands took.
        Script<RaceManager>().time = time;
        Run("enter finsih", "wait 1");
    }

    /// <summary>
    /// Checks every object in Engine.Objects by name instead of going through Host.Find.
    /// </summary>
    static bool Exists(string name) => Engine.Objects.Any(o => o.name == name);

    [Theory]
    [InlineData(3, "level3", "level0")]
    [InlineData(12, "level2", "level3")]
    public void OnlyTheSelectedLevelStaysAndTheJetWearsTheStoredSkin(int track, string kept, string removed)
    {
        PlayerPrefs.SetInt("selectedMaterial", 2);
        Race(track, "wait 0.02");
        Assert.True(Exists(kept));
        Assert.False(Exists(removed));
        Assert.Equal(1, Engine.Objects.Count(o => o.name.StartsWith("level")));
        // The selectedMaterial of 2, stored before the race, is expected to appear as the blue
        // material.
        Assert.Equal("blue", Host.Find("jetMesh").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void RedRingsCountDownToTheFinish()
    {
        Race(2, "wait 0.04");
        Assert.Equal("3", Text("currentRedTriggers"));
        Run("enter RingTrigger1");
        Assert.Equal("2", Text("currentRedTriggers"));
        Assert.False(Exists("ring1"));
        Assert.False(Shown("finsih"));
        Run("enter RingTrigger2", "enter RingTrigger3");
        Assert.Equal("0", Text("currentRedTriggers"));
        Assert.True(Shown("finsih"));
    }

    [Fact]
    public void FinishShowsTheResultAndPays()
    {
        PlayerPrefs.SetInt("Money", 100);
        Finish(1, 44.1f);
        // Finishing freezes time, shows finsihUI in place of normalUI, and takes CollisonDedector2
        // off the jet.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("finsihUI"));
        Assert.False(Shown("normalUI"));
        Assert.Equal("Score : 44.10", Text("GoScore"));
        Assert.Equal("this is your first HighScore ", Text("GoHighScore"));
        // With no highscore stored, 44.1 becomes the first one, and silver is stored as 2 under
        // the key ending in the track number 1.
        Assert.Equal(44.1f, PlayerPrefs.GetFloat("HighscoreMap1"));
        Assert.Equal("New Medal and Highscore", Text("newHighScore"));
        Assert.Equal(new[] { "silver", "silver" }, new[] { Sprite("goMedalieActual"), Sprite("goMedalieBest") });
        Assert.Equal(2, PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold1"));
        Assert.Equal("+426", Text("GoPlusMoneyText"));
        // The 100 stored plus the shown +426 gives 526.
        Assert.Equal(526, PlayerPrefs.GetInt("Money"));
        Assert.True(Shown("WeiterButton"));
        Assert.Null(Host.Find("jet").GetComponent<CollisonDedector2>());
    }

    [Fact]
    public void ClockCountsUpAndStopsAtTheFinish()
    {
        Race(1, "wait 1");
        Assert.Equal("1.00", Text("GoTimeText"));
        Run("enter RingTrigger1", "enter RingTrigger2", "enter RingTrigger3", "enter finsih", "wait 2");
        // The clock read 1.00 after the first second, yet the finish keeps 1.06 although two more
        // seconds pass, so the clock stops once finsih is entered.
        Assert.Equal("Score : 1.06", Text("GoScore"));
        Assert.Equal("1.06", Script<RaceManager>().time.ToString("F2"));
    }

    [Theory]
    [InlineData(0, 60.01f, "none")]
    [InlineData(0, 59.99f, "bronze")]
    [InlineData(0, 52.51f, "bronze")]
    [InlineData(0, 52.49f, "silver")]
    [InlineData(0, 45.51f, "silver")]
    [InlineData(0, 45.49f, "gold")]
    [InlineData(19, 190.01f, "none")]
    [InlineData(19, 189.99f, "bronze")]
    [InlineData(19, 174.59f, "silver")]
    [InlineData(19, 166.09f, "gold")]
    public void MedalLimits(int track, float time, string medal)
    {
        // Track 0 gives bronze below 60, silver below 52.5 and gold below 45.5; track 19 gives
        // bronze below 190, silver at 174.59 and gold at 166.09 in these cases.
        Finish(track, time);
        Assert.Equal(medal, Sprite("goMedalieActual"));
    }

    [Fact]
    public void OnlyABetterMedalThanTheStoredOnePays()
    {
        PlayerPrefs.SetInt("Medalie1Bronze2Silber3Gold0", 3);
        // Gold (3) is stored, so a silver run leaves the best medal at gold and the stored 3
        // unchanged, while paying +30 from a balance of 0.
        Finish(0, 50);
        Assert.Equal("+30", Text("GoPlusMoneyText"));
        Assert.Equal(30, PlayerPrefs.GetInt("Money"));
        Assert.Equal(new[] { "silver", "gold" }, new[] { Sprite("goMedalieActual"), Sprite("goMedalieBest") });
        Assert.Equal(3, PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold0"));
    }

    [Theory]
    [InlineData(45f, "old HighScore: 45.00", "-0.90", true, 44.1f)]
    [InlineData(40f, "HighScore: 40.00", "+4.10", false, 40f)]
    public void BetterAndWorseHighscores(float stored, string shown, string difference, bool better, float kept)
    {
        PlayerPrefs.SetFloat("HighscoreMap5", stored);
        // Against 45, a time of 44.1 shows -0.90 in green and replaces the stored score; against
        // 40 it shows +4.10 in red and 40 is kept.
        Finish(5, 44.1f);
        Assert.Equal(shown, Text("GoHighScore"));
        Assert.Equal(difference, Text("GoPlusMinusTime"));
        Assert.Equal(better ? new Color(0, 1, 0) : new Color(1, 0, 0), Host.Find("GoPlusMinusTime").GetComponent<Text>().color);
        Assert.Equal(better, Shown("newHighScore"));
        Assert.Equal(kept, PlayerPrefs.GetFloat("HighscoreMap5"));
    }

    [Fact]
    public void NoNextButtonAboveTrack18()
    {
        Finish(19, 170);
        Assert.False(Shown("WeiterButton"));
    }

    [Theory]
    [InlineData(4, "4")]
    [InlineData(9, "5")]
    public void PausePlayNextAndHome(int track, string nextScene)
    {
        Race(track, "send RaceManager pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pauseUI"));
        Run("send RaceManager play");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pauseUI"));
        // Next stores the following track and opens its scene by the same rule as Race: from 4 it
        // goes to 5 in scene "4", and from 9 to 10 in scene "5".
        Run("send RaceManager next");
        Assert.Equal(nextScene, Host.Scene);
        Assert.Equal(track + 1, PlayerPrefs.GetInt("selectedMap"));
        Run("send RaceManager home");
        Assert.Equal("0", Host.Scene);
    }

    [Fact]
    public void TutorialFreezesTheGameUntilOkAndShowsOnce()
    {
        Race(0, "enter TutorialColider");
        Assert.True(Shown("tutorialCanavs"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Shown("TutorialColider"));
        Run("send tutorialCanavs okPressed");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("tutorialCanavs"));
    }
}
