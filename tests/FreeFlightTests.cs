/*
 * Drive the race and free-flight scenes through host commands and check the UI panels, time scale
 * and stored preferences that follow. Time.timeScale and PlayerPrefs are static, so their values
 * carry over from one test to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FreeFlightTests : Play
{
    [Theory]
    [InlineData("4")]
    [InlineData("freeflight")]
    public void CrashShowsExplosionThenFrozenCrashMenu(string scene)
    {
        // Two frames after a hit at 0.31 an explosion is parented to the jet while the crash menu
        // is still hidden.
        Open(scene, "wait 0.04", "hit ground 0.31", "wait 0.04");
        Assert.Equal(Host.Find("jet").transform, Host.Find("explosionPrefab(Clone)").transform.parent);
        Assert.False(Shown("crashUI"));
        // Eight more frames bring the crash menu up with time frozen.
        Run("wait 0.16");
        Assert.True(Shown("crashUI"));
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("4")]
    [InlineData("freeflight")]
    public void SlowHitDoesNothing(string scene)
    {
        // Together with the test above, this brackets the crash speed between 0.29 and 0.31.
        Open(scene, "hit ground 0.29", "wait 1");
        Assert.DoesNotContain(Engine.Objects, o => o.name == "explosionPrefab(Clone)");
        Assert.False(Shown("crashUI"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseSettingsPlayAndHome()
    {
        // Set to 0 beforehand to show that opening the scene puts time back to 1.
        Time.timeScale = 0;
        Open("freeflight");
        Assert.Equal(1, Time.timeScale);
        Run("send FreeFlightManager pause");
        Assert.Equal(new[] { true, false }, new[] { Shown("pauseUI"), Shown("normalUI") });
        Assert.Equal(0, Time.timeScale);
        Run("send FreeFlightManager showSettingsFromPause");
        Assert.Equal(new[] { true, false }, new[] { Shown("settingsUI"), Shown("pauseUI") });
        Run("send FreeFlightManager backShowSettings");
        Assert.Equal(new[] { false, true }, new[] { Shown("settingsUI"), Shown("pauseUI") });
        Run("send FreeFlightManager play");
        Assert.Equal(new[] { false, true }, new[] { Shown("pauseUI"), Shown("normalUI") });
        Assert.Equal(1, Time.timeScale);
        Run("send FreeFlightManager home");
        Assert.Equal("0", Host.Scene);
    }

    [Fact]
    public void SettingsOpenedFromCrashReturnToCrash()
    {
        Open("freeflight", "hit ground 5", "wait 0.3", "send FreeFlightManager showSettingsFromCrash");
        Assert.True(Shown("settingsUI"));
        Run("send FreeFlightManager backShowSettings");
        Assert.Equal(new[] { false, true, false }, new[] { Shown("settingsUI"), Shown("crashUI"), Shown("pauseUI") });
    }

    [Fact]
    public void TiltSliderStartsAtAndStoresTiltMultiplier()
    {
        // Stored before the scene opens, so the slider must start from it.
        PlayerPrefs.SetFloat("tiltMultiplier", 0.4f);
        Open("freeflight", "send FreeFlightManager pause", "send FreeFlightManager showSettingsFromPause");
        Assert.Equal(0.4f, Host.Find("GoSlider").GetComponent<UnityEngine.UI.Slider>().value);
        Run("slide GoSlider 0.8");
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("tiltMultiplier"));
    }

    [Fact]
    public void TouchOnTheBarMovesTheThrottleAndATouchElsewhereDoesNot()
    {
        Open("freeflight");
        Assert.Equal(0.5f, Script<SpeedSlider>().actualPercent);
        Run("touch 8 1");
        // The touch hits the bar at y 1 of -2 to 2, so the throttle is (1 + 2) / 4 = 0.75.
        Assert.Equal(0.75f, Script<SpeedSlider>().actualPercent);
        Assert.Equal(1, Host.Find("target").transform.position.y);
        // x 0 misses the bar, and y 35 is far above it, so neither touch moves the throttle.
        Run("touch 0 -1.5", "touch 8 35");
        Assert.Equal(0.75f, Script<SpeedSlider>().actualPercent);
    }
}
