using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void PlayWorld2LoadsScene2()
    {
        string loaded = null;
        GameObject menu = null;
        Engine.SceneBuilder = scene =>
        {
            loaded = scene;
            menu = new GameObject("mainMenuManager");
            menu.AddComponent<mainMenuManager>();
        };
        Engine.Load("0");
        menu.SendMessage("PlayWorld2");
        Engine.Frame(0.02f);
        Assert.Equal("2", loaded);
    }
}
