// The example's scenes, built from GameObjects as the engine's editor would hold them. Objects are
// named after the field that holds them, a script's own object after its class. Sprites, skins,
// track names and prices are placeholders for the game's art and design.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Cameras;
using UnitySampleAssets.Vehicles.Aeroplane;

/// <summary>
/// Each builder creates its objects with new GameObject, whose constructor registers them with the
/// engine, and fills the scripts' fields directly; it runs through Host's scene builder after the
/// old scene has been cleared.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Shared by every scene that takes medals or skins; their names are what the host's "screen"
    /// command prints.
    /// </summary>
    static readonly Sprite[] medals = { new Sprite { name = "none" }, new Sprite { name = "bronze" }, new Sprite { name = "silver" }, new Sprite { name = "gold" } };
    static readonly Material[] skins = { new Material { name = "white" }, new Material { name = "red" }, new Material { name = "blue" }, new Material { name = "black" } };
    static readonly Color green = new Color(0, 1, 0), red = new Color(1, 0, 0);

    /// <summary>
    /// Build indices map onto two worlds each: "1" and "2" give track selection for worlds 0 and 1,
    /// "4" and "5" races, so "5" builds Race(1); any other name prints a message and leaves the
    /// scene empty.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "0": Menu(); break;
            case "1": case "2": TrackSelection(int.Parse(scene) - 1); break;
            case "3": Shop(); break;
            case "4": case "5": Race(int.Parse(scene) - 4); break;
            case "freeflight": FreeFlight(); break;
            case "rings": Rings(); break;
            default: Console.WriteLine("no scene " + scene); break;
        }
    }

    /// <summary>
    /// The parent is set before localPosition is zeroed on purpose: the parent setter keeps the
    /// world position, so a new object at the origin under a parent at (0, 10, 100) would get
    /// localPosition (0, -10, -100); zeroing afterwards puts it at the parent's position instead.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3();
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Text defaults to empty, and an inactive label stays hidden until a script activates it.
    /// </summary>
    static GameObject Label(string name, GameObject parent = null, string text = "", bool active = true)
    {
        var o = Obj(name, parent, active);
        o.AddComponent<Text>().text = text;
        return o;
    }

    static GameObject Picture(string name, GameObject parent = null)
    {
        var o = Obj(name, parent);
        o.AddComponent<Image>();
        return o;
    }

    /// <summary>
    /// The object is named after the script's class, which is how host commands such as "send
    /// FreeFlightManager pause" find it.
    /// </summary>
    static T Script<T>(GameObject parent = null, string tag = "Untagged") where T : Component, new() =>
        Obj(typeof(T).Name, parent, true, tag).AddComponent<T>();

    static void Menu()
    {
        Script<mainMenuManager>();
        var image = Obj("rotateImage");
        // The RectTransform must come before the other components, since adding it replaces the
        // Transform the object was created with.
        image.AddComponent<RectTransform>();
        image.AddComponent<Image>().sprite = new Sprite { name = "logo" };
        image.AddComponent<rotateImage>().speed = 45;
    }

    static void TrackSelection(int world)
    {
        var manager = Script<mapManager>();
        // Ten track names per world, for example "Glacier 1" to "Glacier 10" for world 1.
        manager.mapName = Enumerable.Range(1, 10).Select(n => (world == 0 ? "Canyon " : "Glacier ") + n).ToArray();
        manager.Medalien = medals;
        manager.allInfos = Obj("allInfos");
        manager.goTextName = Label("goTextName", manager.allInfos);
        manager.goTextHighScore = Label("goTextHighScore", manager.allInfos);
        manager.goTimeBronze = Label("goTimeBronze", manager.allInfos);
        manager.goTimeSilber = Label("goTimeSilber", manager.allInfos);
        manager.goTimeGold = Label("goTimeGold", manager.allInfos);
        manager.goMedalie = Picture("goMedalie", manager.allInfos);
        // Tracks are numbered across worlds: world 0 gets badges for levels "0" to "9", world 1
        // for "10" to "19".
        for (int track = world * 10; track < world * 10 + 10; track++)
        {
            var badge = Picture("setImageMedalie" + track).AddComponent<setImageMedalie>();
            badge.level = track.ToString();
            badge.Medalien = medals;
        }
        Script<HomeButton>();
    }

    static void Shop()
    {
        var shop = Script<shop>();
        shop.jetMesh = Obj("jetMesh");
        shop.jetMesh.AddComponent<Renderer>();
        shop.materials = skins;
        // Prices line up with skins by index: white 0, red 300, blue 600, black 1000.
        shop.costs = new[] { 0, 300, 600, 1000 };
        shop.buyButton = Label("buyButton", null, "buy");
        shop.playButton = Label("playButton", null, "play");
        shop.money = Label("money");
        shop.costsGo = Label("costsGo");
        shop.costsImageGo = Picture("costsImageGo");
        shop.toexpensive = red;
        shop.uCanBy = green;
        Script<HomeButton>();
    }

    static void Race(int world)
    {
        // Tagged MainManager, the same tag the free-flight manager gets.
        var manager = Script<RaceManager>(null, "MainManager");
        manager.normalUI = Label("normalUI");
        manager.GoTimeText = Label("GoTimeText", manager.normalUI);
        // Held in no field, so only its tag makes this label reachable, through the FindWithTag
        // lookups.
        Label("currentRedTriggers", manager.normalUI).tag = "currentRedTriggers";
        // The pause, crash and finish panels start inactive, and so do their children, since
        // activeInHierarchy checks every parent.
        manager.pauseUI = Label("pauseUI", null, "paused", false);
        manager.crashUI = Label("crashUI", null, "crashed", false);
        manager.finsihUI = Label("finsihUI", null, "finished", false);
        manager.GoScore = Label("GoScore", manager.finsihUI);
        manager.GoHighScore = Label("GoHighScore", manager.finsihUI);
        manager.GoPlusMinusTime = Label("GoPlusMinusTime", manager.finsihUI);
        manager.newHighScore = Label("newHighScore", manager.finsihUI, "New Highscore");
        manager.GoPlusMoneyText = Label("GoPlusMoneyText", manager.finsihUI);
        manager.goMedalieActual = Picture("goMedalieActual", manager.finsihUI);
        manager.goMedalieBest = Picture("goMedalieBest", manager.finsihUI);
        manager.WeiterButton = Label("WeiterButton", manager.finsihUI, "next");
        manager.Medalien = medals;
        manager.green = green;
        manager.red = red;
        manager.AutoCamObject = Obj("AutoCamObject");
        manager.AutoCamObject.AddComponent<AutoCam>();

        var levels = Script<setMap>();
        // Ten levels, all built inactive; each holds a hidden finish object and three rings 100
        // units apart along z at height 10.
        levels.levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var level = levels.levels[i] = Obj("level" + i, null, false);
            var redFigure = Script<MapManagerRedFigure>(level, "ManagerMap");
            redFigure.finsih = Obj("finsih", level, false);
            redFigure.finsih.AddComponent<Finish>();
            for (int n = 1; n <= 3; n++)
            {
                var ring = Obj("ring" + n, level);
                ring.transform.position = new Vector3(0, 10, 100 * n);
                // The trigger sits at its ring's position, because Obj zeroes the local position
                // after parenting, and carries the RedTrigger tag.
                Obj("RingTrigger" + n, ring, true, "RedTrigger").AddComponent<RingTrigger>().parent = ring;
            }
        }
        // Only the first world ("4") gets the tutorial, placed in its first level.
        if (world == 0)
        {
            var tutorial = Script<TutorialColider>(levels.levels[0]);
            tutorial.tutorialCanavs = Label("tutorialCanavs", levels.levels[0], "tutorial", false);
            tutorial.tutorialCanavs.AddComponent<Tutorial>();
        }

        var jet = Jet();
        var material = jet.AddComponent<setMaterialBegin>();
        material.jetMesh = Obj("jetMesh", jet);
        material.jetMesh.AddComponent<Renderer>();
        material.materials = skins;
        // The collision detector goes on the jet itself, so the host's "hit" command, which also
        // messages the jet, reaches it.
        var detector = manager.theCollisionDetector = jet.AddComponent<CollisonDedector2>();
        detector.explosionPrefab = Obj("explosionPrefab", null, false);
        detector.explosionPosition = Obj("explosionPosition", jet).transform;
    }

    /// <summary>
    /// Every flying scene gets a ground object for "hit ground" and a jet ten units up; the jet
    /// receives each hit as well.
    /// </summary>
    static GameObject Jet()
    {
        Obj("ground");
        var jet = Obj("jet");
        jet.transform.position = new Vector3(0, 10, 0);
        return jet;
    }

    static void FreeFlight()
    {
        var manager = Script<FreeFlightManager>(null, "MainManager");
        manager.normalUI = Label("normalUI");
        manager.pauseUI = Label("pauseUI", null, "paused", false);
        manager.crashUI = Label("crashUI", null, "crashed", false);
        manager.settingsUI = Label("settingsUI", null, "settings", false);
        var settings = Script<SettingsManager>(manager.settingsUI);
        settings.GoSlider = Obj("GoSlider", manager.settingsUI);
        // Registering changeValue lets "slide GoSlider 0.8" reach the settings script.
        Host.onSlide[settings.GoSlider.AddComponent<Slider>()] = settings.changeValue;

        var jet = Jet();
        var controller = jet.AddComponent<AeroplaneController>();
        var detector = jet.AddComponent<CollsionDetector>();
        detector.explosionPrefab = Obj("explosionPrefab", null, false);
        detector.explosionPosition = Obj("explosionPosition", jet).transform;

        // Tagged MainCamera so Camera.main finds it; it sits ten units behind the origin, looking
        // along +z.
        var camera = Obj("MainCamera", null, true, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var slider = Script<SpeedSlider>();
        // The bar is a 1 by 4 box centred at (8, 0, 0), covering x 7.5 to 8.5 and y -2 to 2, which
        // matches minY and maxY; a touch at (8, 1) casts from (8, 1, -10) straight into it.
        slider.transform.position = new Vector3(8, 0, 0);
        Obj("SliderBar", slider.gameObject, true, "SliderBar").AddComponent<Collider>().size = new Vector3(1, 4, 0.2f);
        slider.target = Obj("target", slider.gameObject).transform;
        slider.minY = -2;
        slider.maxY = 2;
        slider.jet = jet;
        slider.jetAeroplaneController = controller;
    }

    static void Rings()
    {
        // Tagged Manager instead of MainManager.
        var manager = Script<Manager>(null, "Manager");
        manager.GoTimeText = Label("GoTimeText");
        manager.goPlusTime = Label("goPlusTime");
        manager.goJet = Jet();
        manager.jetAeroplaneController = manager.goJet.AddComponent<AeroplaneController>();
        manager.allRings = new GameObject[3];
        for (int n = 1; n <= 3; n++)
        {
            // Rings ring1 to ring3 sit at z 100, 200 and 300, stored at indices 0 to 2.
            var ring = manager.allRings[n - 1] = Obj("ring" + n);
            ring.transform.position = new Vector3(0, 10, 100 * n);
            Obj("Afterringtrigger" + n, ring).AddComponent<Afterringtrigger>().parent = ring;
        }
        Script<AfterFinish>();
    }
}
