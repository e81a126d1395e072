/*
 * Drives the shop scene: cycling skins, showing each price and whether it is affordable, buying
 * with stored money, and starting the race scene of the stored track.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    static string Skin() => Host.Find("jetMesh").GetComponent<Renderer>().material.name;

    [Fact]
    public void BuyingASkinAndStartingTheRace()
    {
        PlayerPrefs.SetInt("Money", 500);
        Open("3");
        // The first skin, white, is owned from the start, so play is shown while buy and the price
        // stay hidden.
        Assert.Equal(new[] { true, false, false }, new[] { Shown("playButton"), Shown("buyButton"), Shown("costsGo") });
        Assert.Equal("white", Skin());

        Run("send shop right");
        Assert.Equal("red", Skin());
        Assert.Equal("300", Text("costsGo"));
        // The price is green because the 500 stored covers the 300 price.
        Assert.Equal(new Color(0, 1, 0), Host.Find("costsGo").GetComponent<Text>().color);
        Assert.Equal(new[] { false, true }, new[] { Shown("playButton"), Shown("buyButton") });

        Run("send shop buy");
        // 500 minus 300 leaves 200, which is both stored and shown.
        Assert.Equal(200, PlayerPrefs.GetInt("Money"));
        Assert.Equal("200", Text("money"));
        Assert.True(Shown("playButton"));

        Run("send shop startGame");
        Assert.Equal("4", Host.Scene);
        // Red, one step right of white, is stored as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("selectedMaterial"));
    }

    [Fact]
    public void SkinsWrapAtBothEnds()
    {
        Open("3", "send shop left");
        // Left from white wraps round to black, and right from black returns to white.
        Assert.Equal("black", Skin());
        Run("send shop right");
        Assert.Equal("white", Skin());
    }

    [Fact]
    public void PriceAboveTheMoneyHidesBuy()
    {
        PlayerPrefs.SetInt("Money", 299);
        Open("3", "send shop right");
        Assert.False(Shown("buyButton"));
        // 299 is one short of red's 300 price.
        Assert.Equal(new Color(1, 0, 0), Host.Find("costsImageGo").GetComponent<Image>().color);
    }

    [Fact]
    public void SecondWorldTrackStartsScene5()
    {
        PlayerPrefs.SetInt("selectedMap", 10);
        Open("3", "send shop startGame");
        Assert.Equal("5", Host.Scene);
    }
}
