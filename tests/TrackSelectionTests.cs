/*
 * Checks the track selection scenes: choosing a track shows its name, stored highscore, medal and
 * medal limits, and starting goes to the shop scene with the track stored.
 */
using UnityEngine;
using Xunit;

public class TrackSelectionTests : Play
{
    [Fact]
    public void TrackShowsItsStoredResultsAndStartsTheShop()
    {
        PlayerPrefs.SetFloat("HighscoreMap3", 40.5f);
        PlayerPrefs.SetInt("Medalie1Bronze2Silber3Gold3", 2);
        Open("1");
        Assert.Equal(0, PlayerPrefs.GetInt("selectedMap"));
        // No track is chosen on opening, so allInfos stays hidden until setActualMap runs.
        Assert.False(Shown("allInfos"));

        Run("send mapManager setActualMap 3");
        Assert.Equal(new[] { "Canyon 4", "Highscore:40.5", "<54.5", "<44.9", "<36.3" },
            new[] { Text("goTextName"), Text("goTextHighScore"), Text("goTimeBronze"), Text("goTimeSilber"), Text("goTimeGold") });
        // The 2 stored for track 3 is shown as silver.
        Assert.Equal("silver", Sprite("goMedalie"));

        Run("send mapManager startGame");
        Assert.Equal("3", Host.Scene);
        Assert.Equal(3, PlayerPrefs.GetInt("selectedMap"));
    }

    [Fact]
    public void SecondWorldTrackShowsItsOwnNameAndTimes()
    {
        Open("2", "send mapManager setActualMap 12");
        // Track 12 has its own name and limits, which differ from those of track 3 above.
        Assert.Equal(new[] { "Glacier 3", "<54", "<48.1", "<41.1" },
            new[] { Text("goTextName"), Text("goTimeBronze"), Text("goTimeSilber"), Text("goTimeGold") });
    }

    [Fact]
    public void EachTrackImageShowsItsStoredMedal()
    {
        PlayerPrefs.SetInt("Medalie1Bronze2Silber3Gold14", 3);
        Open("2");
        Assert.Equal("gold", Sprite("setImageMedalie14"));
        // Track 13 has nothing stored, so it shows none.
        Assert.Equal("none", Sprite("setImageMedalie13"));
    }
}
