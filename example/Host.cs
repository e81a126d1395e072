// The example: a console program that plays the engine's part. It opens a scene, runs the frames
// and hands the player's commands, read one per line from standard input, to the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds the state shared between commands: the loaded scene's name and the slider actions, both
/// refilled whenever a scene loads.
/// </summary>
public static class Host
{
    /// <summary>
    /// Length of one simulated frame in seconds; "wait" turns a duration into a count of these, so
    /// "wait 0.3" runs Math.Round(0.3 / 0.02) = 15 frames, and a wait under half a frame runs none.
    /// </summary>
    const float FrameSeconds = 0.02f;

    public static string Scene;

    // What each scene wires to a slider's change.
    public static readonly Dictionary<Slider, Action> onSlide = new Dictionary<Slider, Action>();

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "0");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Only a missing word (an index past the split array) or an unparsable number is
            // caught and reported; any other exception leaves the loop and ends Main.
            try { Run(line); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("bad command: " + line); }
        }
    }

    public static void Open(string scene)
    {
        // The builder runs on every load, including one a script asks for through
        // Application.LoadLevel, so Scene and onSlide follow the scene now built and the old
        // sliders' entries are gone before the new scene registers its own.
        Engine.SceneBuilder = name =>
        {
            Scene = name;
            onSlide.Clear();
            Console.WriteLine("scene " + name + " loaded");
            Scenes.Build(name);
        };
        Engine.Load(scene);
    }

    /// <summary>
    /// Only active objects count, and the first created wins when names repeat; "show" also
    /// searches inactive objects.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        var command = words[0];
        if (command == "wait")
        {
            for (int i = (int)Math.Round(float.Parse(words[1]) / FrameSeconds); i > 0; i--)
                Engine.Frame(FrameSeconds);
            return;
        }
        if (command == "touch")
        {
            // The button reads as down for exactly one frame, then is cleared so later frames
            // don't see the press again.
            Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
            Input.buttonDown = "Fire1";
            Engine.Frame(FrameSeconds);
            Input.buttonDown = null;
            return;
        }
        if (command == "screen")
        {
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
                foreach (var shown in Shown(o))
                    Console.WriteLine(o.name + ": " + shown);
            return;
        }
        if (command == "prefs")
        {
            foreach (var pref in Engine.Prefs)
                Console.WriteLine(pref.Key + " = " + pref.Value);
            return;
        }
        if (command == "show")
        {
            var shown = Engine.Objects.FirstOrDefault(o => o.name == words[1]);
            if (shown == null) Console.WriteLine("no object " + words[1]);
            else Show(shown);
            return;
        }
        // Every remaining command names an active object as its second word; without one it is
        // reported instead of run.
        var target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null)
        {
            Console.WriteLine(words.Length > 1 ? "no active object " + words[1] : "unknown command: " + line);
            return;
        }
        switch (command)
        {
            case "send":
                // A fourth word goes as an int when it parses as one, else as a float, so "send X
                // m 3" passes 3 and "send X m 0.5" passes 0.5f; without it the method gets null.
                target.SendMessage(words[2], words.Length > 3 ? Number(words[3]) : null);
                break;
            case "click":
                foreach (var handler in target.GetComponents<IPointerClickHandler>())
                    handler.OnPointerClick(new PointerEventData());
                break;
            case "enter":
                target.SendMessage("OnTriggerEnter", SendMessageOptions.DontRequireReceiver);
                break;
            case "hit":
                var collision = new Collision { relativeVelocity = new Vector3(0, 0, float.Parse(words[2])) };
                // Goes to the named object and to the jet, if one is active; Distinct keeps "hit
                // jet" from delivering it twice.
                foreach (var o in new[] { target, Find("jet") }.Where(o => o != null).Distinct())
                    o.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
                break;
            case "slide":
                var slider = target.GetComponent<Slider>();
                slider.value = float.Parse(words[2]);
                // Setting value notifies no one, so the action the scene registered for this
                // slider is called here.
                if (onSlide.TryGetValue(slider, out var changed)) changed();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        // One frame follows each acted-on command, so Update, coroutines, destruction and any
        // requested scene load happen before the next line is read.
        Engine.Frame(FrameSeconds);
    }

    static object Number(string word) => int.TryParse(word, out var whole) ? whole : (object)float.Parse(word);

    /// <summary>
    /// One value per present component, in fixed order; a missing sprite or material prints as
    /// empty.
    /// </summary>
    static IEnumerable<object> Shown(GameObject o)
    {
        if (o.GetComponent<Text>() is Text text) yield return text.text;
        if (o.GetComponent<Image>() is Image image) yield return image.sprite?.name;
        if (o.GetComponent<Slider>() is Slider slider) yield return slider.value;
        if (o.GetComponent<Renderer>() is Renderer renderer) yield return renderer.material?.name;
    }

    static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}, " +
            $"local {o.transform.localPosition}, euler {o.transform.eulerAngles}");
        // Lists only public primitive or string fields declared on the script's own class, so
        // inherited ones such as enabled are left out.
        foreach (var script in o.GetComponents<MonoBehaviour>())
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string)))
                Console.WriteLine($"  {script.GetType().Name}.{field.Name} = {field.GetValue(script)}");
    }
}
