/*
 * Checks the menu scene's commands: which scene each one loads, that going home restores the time
 * scale, and how far the image turns in one second.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayWorld2LoadsScene2()
    {
        Open("0", "send mainMenuManager PlayWorld2");
        Assert.Equal("2", Host.Scene);
    }

    [Fact]
    public void HomeButtonUnfreezesAndLoadsTheMenu()
    {
        Open("3");
        // Frozen first, so the check below proves the button sets it back to 1.
        Time.timeScale = 0;
        Run("click HomeButton");
        Assert.Equal("0", Host.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ImageTurnsAboutYBySpeedPerSecond()
    {
        Open("0", "wait 1");
        Assert.Equal(new Vector3(0, 45, 0).ToString(), Host.Find("rotateImage").transform.eulerAngles.ToString());
    }
}
