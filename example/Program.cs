// Plays the game without the engine: builds each scene, presses the buttons and prints what they did.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds each scene in memory and sets by hand the fields and components the scene would have
/// wired, so the scripts can be driven by direct calls and sent messages.
/// </summary>
public static class Scenes
{
    public static ManuManager MainMenu()
    {
        // The AudioSource sits on the same object as the menu, so the tests can count clicks with
        // menu.gameObject.GetComponent<AudioSource>().
        var menu = WithAudio().AddComponent<ManuManager>();
        menu.Click = new AudioClip();
        menu.SettingDialog = new GameObject();
        // The dialog starts hidden, so the tests can see Setting open it and a steering choice
        // close it again.
        menu.SettingDialog.SetActive(false);
        return menu;
    }

    public static LevelManager LevelSelection()
    {
        var selection = WithAudio().AddComponent<LevelManager>();
        selection.Click = new AudioClip();
        return selection;
    }

    // Loads "loading" for the saved level: builds it, then sends Start.
    public static GameManager Level()
    {
        var m = new GameObject().AddComponent<GameManager>();
        // Every public field whose type is exactly GameObject gets an empty object, so none stays
        // null. The arrays and coins don't match that type and are filled below. The animal set
        // here is replaced in the loop when the saved level is 0 to 2.
        foreach (var field in typeof(GameManager).GetFields())
            if (field.FieldType == typeof(GameObject))
                field.SetValue(m, new GameObject());
        // The truck drives first.
        foreach (var hidden in new[] { m.animalcam, m.neonApath, m.neoncpathDone, m.neonApathDone, m.Arrow1, m.animalcontroler, m.levelcomplete })
            hidden.SetActive(false);
        m.coins = new GameObject().AddComponent<Text>();
        m.Truck.AddComponent<Rigidbody>();
        var parking = m.Truck.AddComponent<Parking>();
        parking.manager = m;
        // Truck zones are the pickup at (0, 0, 50) and the drop-off at (100, 0, 50). Solid gives
        // each the Collider that Enter sends.
        parking.cube = Solid(0, 50);
        parking.cubedone = Solid(100, 50);
        // The animal's zones are shared by all three animals: boarding at (0, 0, 45) and delivery
        // at (110, 0, 50).
        var acube = Solid(0, 45);
        var acubedone = Solid(110, 50);
        m.Animals = new GameObject[3];
        m.AnimalsLoaded = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var animal = m.Animals[i] = Solid(10, 50);
            animal.AddComponent<Animation>();
            animal.AddComponent<ThidPersonExampleController>().enabled = false;
            var walk = animal.AddComponent<animalparking>();
            walk.manager = m;
            walk.acube = acube;
            walk.acubedone = acubedone;
            m.AnimalsLoaded[i] = new GameObject();
            m.AnimalsLoaded[i].SetActive(false);
            // With no saved level the stub's GetInt gives 0, so the first animal is chosen; for
            // level 1, Animals[1] becomes m.animal.
            if (i == PlayerPrefs.GetInt("level"))
                m.animal = animal;
        }
        var follow = m.animalcam.AddComponent<SmoothFollow>();
        follow.manager = m;
        // The dampings are private, so they are set by reflection. If either field is renamed,
        // GetField gives null and SetValue throws.
        foreach (var damping in new[] { "rotationDamping", "heightDamping" })
            typeof(SmoothFollow).GetField(damping, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 3f);
        // The stub runs no frames, so Start is sent by hand once the wiring above is complete.
        m.animalcam.SendMessage("Start");
        m.animal.SendMessage("Start");
        return m;
    }

    // The level's zones in the order played, with who enters each.
    public static (GameObject who, GameObject zone)[] Route(GameManager m)
    {
        // The four entries follow Main's steps: truck pickup, animal boarding, truck drop-off,
        // animal delivery. The tests index them, with [2] the drop-off.
        var parking = m.Truck.GetComponent<Parking>();
        var walk = m.animal.GetComponent<animalparking>();
        return new[] { (m.Truck, parking.cube), (m.animal, walk.acube), (m.Truck, parking.cubedone), (m.animal, walk.acubedone) };
    }

    // The manager's objects shown, then the truck's and animal's states that are on.
    public static string State(GameManager m) => string.Join(" ", typeof(GameManager).GetFields()
        .Where(f => f.FieldType == typeof(GameObject) && ((GameObject)f.GetValue(m)).activeSelf).Select(f => f.Name))
        + (m.Truck.GetComponent<Rigidbody>().isKinematic ? " kinematic" : "")
        + (m.animal.GetComponent<ThidPersonExampleController>().enabled ? " controller" : "")
        + (m.animal.GetComponent<Animation>().enabled ? " animation" : "")
        + (m.animal.transform.parent == m.Truck.transform ? " riding" : "")
        + (m.AnimalsLoaded[PlayerPrefs.GetInt("level")].activeSelf ? " AnimalsLoaded" : "");

    // Moves who into the zone; the physics reports the trigger.
    public static void Enter(GameObject who, GameObject zone)
    {
        // The position is set before the trigger, and the stub's Transform keeps a child's offset,
        // so an animal riding the truck moves with it.
        who.transform.position = zone.transform.position;
        // The zone must carry a Collider, which Solid gives it. Every component of who that has
        // OnTriggerEnter receives it.
        who.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
    }

    private static GameObject WithAudio()
    {
        var holder = new GameObject();
        holder.AddComponent<AudioSource>();
        return holder;
    }

    private static GameObject Solid(float x, float z)
    {
        var solid = new GameObject();
        solid.transform.position = new Vector3(x, 0, z);
        solid.AddComponent<Collider>();
        return solid;
    }
}

public static class Program
{
    /// <summary>
    /// Presses the main-menu buttons, then plays each level named in args, or level 0 when there
    /// are none. PlayerPrefs is never cleared, so Earning carries over from level to level.
    /// </summary>
    public static void Main(string[] args)
    {
        var menu = Scenes.MainMenu();
        foreach (var button in new[] { "Start", "Setting", "TiltControls" })
        {
            menu.gameObject.SendMessage(button);
            Console.WriteLine($"{button}: wheel {RCC_Settings.Instance.useSteeringWheelForSteering}, tilt {RCC_Settings.Instance.useAccelerometerForSteering}, "
                + $"sleepTimeout {Screen.sleepTimeout}, settings open {menu.SettingDialog.activeSelf}");
        }
        menu.Rate();
        Console.WriteLine($"Rate opens {Application.openedURL}");
        menu.MoreGame();
        Console.WriteLine($"MoreGame opens {Application.openedURL}");
        menu.Play();
        Console.WriteLine($"Play: interstitials shown {AdmobScript.instance.interstitialsShown}, scene {SceneManager.loadedScene}");

        foreach (var level in args.Length == 0 ? new[] { "0" } : args)
        {
            var selection = Scenes.LevelSelection();
            // Scenes.Level picks its animal from the saved "level", which the tests expect
            // LevelToLoad to store, so this call comes first.
            selection.LevelToLoad(int.Parse(level));
            Console.WriteLine($"LevelToLoad({level}): scene {SceneManager.loadedScene}");
            var m = Scenes.Level();
            var route = Scenes.Route(m);
            string[] steps = { "pickup", "boarding", "drop-off", "delivery" };
            for (int i = 0; i < route.Length; i++)
            {
                Scenes.Enter(route[i].who, route[i].zone);
                Console.WriteLine($"{steps[i]}: {Scenes.State(m)}; animal at {m.animal.transform.position}, "
                    + $"coins \"{m.coins.text}\", Earning {PlayerPrefs.GetInt("Earning")}");
            }
            // The stub has no clock, so the frame time is set by hand: 100 frames at 0.02 s is two
            // seconds of camera follow.
            Time.deltaTime = 0.02f;
            for (int frame = 0; frame < 100; frame++)
                m.animalcam.SendMessage("LateUpdate");
            Console.WriteLine($"camera at {m.animalcam.transform.position}, animal at {m.animal.transform.position}");
            selection.back();
            Console.WriteLine($"back: scene {SceneManager.loadedScene}");
        }
    }
}
