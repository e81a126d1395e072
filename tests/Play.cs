/*
 * Shared base for the test classes: it opens scenes, runs commands, and looks up shown objects,
 * texts, sprites and scripts.
 */
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes through its commands, each test on a new install: nothing stored,
// time running.
public abstract class Play
{
    protected Play()
    {
        // xUnit builds a new instance for each test, so this reset runs before every one; a test
        // that froze time would otherwise leave it at 0 for the next.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    protected static void Open(string scene, params string[] commands)
    {
        Host.Open(scene);
        Run(commands);
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static bool Shown(string name) => Host.Find(name) != null;
    protected static string Text(string name) => Host.Find(name).GetComponent<Text>().text;
    protected static string Sprite(string name) => Host.Find(name).GetComponent<Image>().sprite.name;
    protected static T Script<T>() => Host.Find(typeof(T).Name).GetComponent<T>();
}
