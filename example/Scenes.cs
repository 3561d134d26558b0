// The host's part: the scenes that Unity would load, built in code with each script's Inspector
// fields filled, and the buttons of their panels. Art is a blank placeholder; clips have a name and
// a length.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, in place of a scene file, filling the fields the Inspector would set.
/// The buttons table and the volume slider are static and shared by both scenes. Each build clears
/// the table before refilling it, so a name such as "Quit" maps to the current scene's handler.
/// </summary>
public static class Scenes
{
    // The buttons of the loaded scene by name, each with the panel it shows on.
    static readonly Dictionary<string, (GameObject panel, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Set only by Game. After the title is loaded again it still points at the destroyed slider,
    /// which converts to false, so Drag reports the panel as hidden.
    /// </summary>
    static Slider volume;

    // Registers the title (0) and the game (1) in build order and starts at one of them.
    public static void Start(int buildIndex)
    {
        // The order of the arguments is the build order: Title is 0 and Game is 1. Host.Load
        // resets time scale, quitting and input before building.
        Host.RegisterScenes(Title, Game);
        Host.Load(buildIndex);
    }

    // A click on a button of a shown panel; false when none shows.
    public static bool Click(string name)
    {
        // An unknown name or a hidden panel gives false. Only the panel's own active flag is
        // checked.
        if (!buttons.TryGetValue(name, out var button) || !button.panel.activeSelf)
        {
            return false;
        }
        // The handler runs inside Host.Step's ui callback, so an exception it throws is logged and
        // the frame goes on.
        button.press();
        return true;
    }

    // Drags the settings panel's volume slider; false when the panel is hidden.
    public static bool Drag(float value)
    {
        if (!volume || !volume.gameObject.activeSelf)
        {
            return false;
        }
        volume.value = value;
        return true;
    }

    /// <summary>
    /// The new object joins the scene at once through the GameObject constructor. Position defaults
    /// to the origin.
    /// </summary>
    static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    static GameObject Sprite(string name, float x, float y, float z = 0f)
    {
        GameObject obj = Make(name, x, y, z);
        obj.AddComponent<SpriteRenderer>();
        return obj;
    }

    /// <summary>
    /// Colliders default to triggers. Pass false for a solid body: a pair where either side is a
    /// trigger gets trigger messages, and only a pair of two solid colliders gets
    /// OnCollisionEnter2D.
    /// </summary>
    static void Circle(GameObject obj, float radius, bool isTrigger = true)
    {
        CircleCollider2D collider = obj.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
    }

    /// <summary>
    /// The clip has only a name and a length in seconds. The source does not play until something
    /// calls Play.
    /// </summary>
    static AudioSource Sound(GameObject obj, string clip, float length)
    {
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip, length);
        return source;
    }

    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera", 0f, 0f, -10f);
        // The "MainCamera" tag is what Camera.main searches for, so the game finds this camera
        // through it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static void Title()
    {
        // Clearing first keeps buttons from the previous scene out of reach.
        buttons.Clear();
        MainCamera();
        GameObject menu = Make("MainMenu");
        menu.AddComponent<AudioSource>();
        MainMenu mainMenu = menu.AddComponent<MainMenu>();
        mainMenu.playSound = new AudioClip("ButtonClick", 0.5f);
        // Both title buttons belong to the menu object, which stays active, so they are clickable
        // whenever the title is loaded.
        buttons["Play"] = (menu, mainMenu.PlayGame);
        buttons["Quit"] = (menu, mainMenu.QuitGame);
    }

    static void Game()
    {
        buttons.Clear();
        GameObject camera = MainCamera();
        GameObject background = Sprite("Background", 0f, 0f, 10f);
        // There is no art, so the background's size is set by hand: 20 units wide and 10 tall.
        background.GetComponent<SpriteRenderer>().bounds.size = new Vector3(20f, 10f, 0f);
        Parallax parallax = background.AddComponent<Parallax>();
        parallax.cam = camera;
        parallax.parallaxEffect = 0.5f;

        GameObject player = Sprite("Player", 0f, 0f);
        player.tag = "Player";
        Circle(player, 0.3f, false);
        player.AddComponent<PlayerMovement>();

        // The asteroid starts about 2.62 units from the player (√(2.5² + 0.8²)). That is more than
        // the 0.8 sum of their radii, so they do not touch at the start. Its Rigidbody2D lets
        // Physics move it by its velocity.
        GameObject asteroid = Sprite("Asteroid", 2.5f, -0.8f);
        Circle(asteroid, 0.5f, false);
        asteroid.AddComponent<Rigidbody2D>();
        asteroid.AddComponent<AsteroidBounds>();
        asteroid.AddComponent<AsteroidController>().BowlingPins = Sound(asteroid, "BowlingPins", 1f);

        // The pause and settings panels start hidden.
        GameObject pausePanel = Make("PausePanel");
        pausePanel.SetActive(false);
        GameObject settingsPanel = Make("SettingsPanel");
        // The slider sits on the settings panel, so Drag works only while that panel is showing.
        volume = settingsPanel.AddComponent<Slider>();
        settingsPanel.SetActive(false);
        PauseMenu pauseMenu = Make("PauseMenu").AddComponent<PauseMenu>();
        pauseMenu.pause = pausePanel;
        pauseMenu.setting = settingsPanel;
        // Settings is on the pause panel and Back on the settings panel. Settings stays clickable
        // while the settings panel shows, because the pause panel is still active.
        buttons["Settings"] = (pausePanel, () => settingsPanel.SetActive(true));
        buttons["Title"] = (pausePanel, pauseMenu.Title);
        buttons["Quit"] = (pausePanel, pauseMenu.QuitGame);
        buttons["Back"] = (settingsPanel, () => settingsPanel.SetActive(false));

        GameObject music = Make("Music");
        music.AddComponent<AudioSource>();
        // The tracks are 3, 4 and 2 seconds long.
        music.AddComponent<AudioManager>().audioClips = new[] { new AudioClip("Track1", 3f), new AudioClip("Track2", 4f), new AudioClip("Track3", 2f) };
        // This is the same slider that Drag moves.
        music.AddComponent<AudioSettingsUI>().volumeSlider = volume;

        Make("Starcounter", -6f, 4.5f).AddComponent<TextMeshProUGUI>().text = "Stars Collected: 0";
        Make("EventManager").AddComponent<EventManager>();

        GameObject starText = Sprite("StarText", 4.25f, 3f);
        starText.SetActive(false);
        GameObject star = Sprite("Star", 0f, 0f);
        Circle(star, 0.3f);
        star.AddComponent<CircleCollisionHandler>();
        // The star leaves the scene as an inactive prefab before Build sends Awake, so it is never
        // shown or stepped. actions.circlePrefab keeps the reference so it can be copied.
        Host.Prefab(star);
        GameObject triggerOne = Make("TriggerOne", 4.25f, 1.42f);
        Circle(triggerOne, 0.6f);
        triggerOne.AddComponent<TriggerOne>();
        PlayerActions actions = triggerOne.AddComponent<PlayerActions>();
        actions.Wee = Sound(triggerOne, "Wee", 0.5f);
        actions.text = starText;
        actions.circlePrefab = star;

        GameObject eventTrigger = Make("EventTrigger", -5f, 0f);
        Circle(eventTrigger, 0.6f);
        EventTriggerOnEnter onEnter = eventTrigger.AddComponent<EventTriggerOnEnter>();
        onEnter.myEvents = new UnityEvent();
        onEnter.myEvents.AddListener(Sound(eventTrigger, "Chime", 1f).Play);

        Sprite("GassyPlanet", -2f, 1f).AddComponent<GassyPlanet>();
        // This sprite sits at the same x and y as GassyPlanet but at z 1. Overlaps use x and y
        // only, so z does not affect them.
        GameObject gassyPlanet2 = Sprite("GassyPlanet2", -2f, 1f, 1f);
        gassyPlanet2.AddComponent<Animator>();
        // The planet sprites have no colliders; this object at the planet's centre, radius 0.6, is
        // what gets touched.
        GameObject gas = Make("Gassy Planet Trigger", -2f, 1f);
        Circle(gas, 0.6f);
        gas.AddComponent<ParticleSystem>();
        GassyPlanet2animation gasAnimation = gas.AddComponent<GassyPlanet2animation>();
        gasAnimation.GassyPlanet2 = gassyPlanet2;
        gasAnimation.Fart = Sound(gas, "Fart", 2f);
        gasAnimation.Relief = Sound(gas, "Relief", 1.5f);
        gas.AddComponent<ShakeSprite>().GassyPlanet2 = gassyPlanet2;

        GameObject sunFront = Sprite("Sunfront1", -4.5f, 3f, -0.5f);
        Sprite("SunSweat", -4.1f, 2.6f);
        Sprite("SunSweat1", -4.5f, 2.4f);
        Sprite("SunSweat2", -4.9f, 2.6f);
        GameObject sweatDrop = Make("SweatDrop", -4.5f, 3f);
        sweatDrop.AddComponent<Animator>();
        GameObject sun = Make("Sun", -4.5f, 3f);
        Circle(sun, 0.8f);
        SunAnimated sunAnimated = sun.AddComponent<SunAnimated>();
        sunAnimated.Sunfront1 = sunFront;
        sunAnimated.Hi = Sound(sun, "Hi", 1f);
        sunAnimated.Bye = Sound(sun, "Bye", 1f);
        sun.AddComponent<Sweatanimated>().SweatDrop = sweatDrop;

        GameObject galaxy = Sprite("Galaxy", -4f, -3f);
        galaxy.AddComponent<Animator>();
        Circle(galaxy, 0.8f);
        SpinGalaxy spinGalaxy = galaxy.AddComponent<SpinGalaxy>();
        spinGalaxy.SpinningGalaxy = galaxy;
        spinGalaxy.Woosh = Sound(galaxy, "Woosh", 2f);

        GameObject wormHole = Sprite("WormHole", 0f, 3.5f);
        Circle(wormHole, 0.6f);
        WormHole hole = wormHole.AddComponent<WormHole>();
        // The exit is a plain object without a sprite; only its transform is used.
        hole.teleportTarget = Make("WormHoleExit", -2.5f, -3.8f).transform;
        hole.Zoom = Sound(wormHole, "Zoom", 1f);

        GameObject depthZone = Make("DepthZone", 0f, -2.5f);
        Circle(depthZone, 0.5f);
        ZCoordinateChanger changer = depthZone.AddComponent<ZCoordinateChanger>();
        // The Moon has no collider and lies 0.6 units from the zone's centre. The zone's overlaps
        // therefore come from other colliders, and the Moon is only moved in z.
        changer.objectToChange = Sprite("Moon", 0.6f, -2.5f);
        changer.zCoordinateOnEnter = -1f;
        changer.zCoordinateOnExit = 1f;

        // The two cannons are solid circles with Rigidbody2D, one on each side.
        foreach ((string name, float x, float y) in new[] { ("CannonLeft", -6f, -1f), ("CannonRight", 6f, -2.5f) })
        {
            GameObject cannon = Sprite(name, x, y);
            Circle(cannon, 0.4f, false);
            cannon.AddComponent<Rigidbody2D>();
            cannon.AddComponent<MoveToMouse>();
        }

        PathInfo pathInfo = Make("PathInfo").AddComponent<PathInfo>();
        // The path runs along the bottom from x -5 to x 5, then up to the top centre.
        pathInfo.pathNodes = new[] { Make("Node0", -5f, -4.2f).transform, Make("Node1", 5f, -4.2f).transform, Make("Node2", 0f, 4.2f).transform };
        Sprite("Follower", -5f, -4.2f).AddComponent<Path>().pathInfo = pathInfo;
        GameObject triangle = Sprite("Triangle", 0f, 0f);
        // A 3D Rigidbody, which Physics does not move, and a Path with no pathInfo. TestSpawner
        // gets pathInfo itself.
        triangle.AddComponent<Rigidbody>();
        triangle.AddComponent<Path>();
        Host.Prefab(triangle);
        GameObject spawner = Make("Spawner", 4.5f, -3.5f);
        Circle(spawner, 0.6f);
        TestSpawner testSpawner = spawner.AddComponent<TestSpawner>();
        testSpawner.Spawnpoint = Make("Spawnpoint", 5.5f, -3.5f).transform;
        // Instantiating this component returns the clone's Rigidbody, not the clone's GameObject.
        testSpawner.Prefab = triangle.GetComponent<Rigidbody>();
        testSpawner.pathInfo = pathInfo;
    }
}
