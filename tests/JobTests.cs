/*
 * Runs the game's scenes through the static host one frame at a time and checks positions, sounds,
 * animator triggers and UI text. Each test starts with Play, which loads a scene and runs its
 * first frame. Frames then holds axis, mouse and escape input for a number of frames, and Ui uses
 * a button or slider inside one frame. The small helpers find objects by name in the live scene,
 * so a test breaks if an object in the scene is renamed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in is static: one test at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// The first star appears here. One frame after the ship enters TriggerOne it has already left
    /// this point, and a later test measures how far it has moved from it.
    /// </summary>
    static readonly Vector3 firstStarSpawn = new Vector3(3.554977f, 1.937355f, 0f);

    // A freshly loaded scene after its first frame, when every Start has run.
    static void Play(int scene = 1)
    {
        Scenes.Start(scene);
        Frames(1);
    }

    /// <summary>
    /// Every frame in the loop gets the same axis values and buttons, so the input is held down
    /// rather than pressed once. A single frame with escape held toggles the pause.
    /// </summary>
    static void Frames(int count, float horizontal = 0f, float vertical = 0f, bool mouse0 = false, bool escape = false)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Step(horizontal, vertical, mouse0, escape);
        }
    }

    // One frame in which the host's button or slider is used; it must be shown.
    static void Ui(Func<bool> use)
    {
        bool used = false;
        // The use callback runs inside the step. Its button or slider change therefore takes
        // effect in that frame, with no axis input.
        Host.Step(0f, 0f, false, false, () => used = use());
        Assert.True(used);
    }

    static void Click(string button) => Ui(() => Scenes.Click(button));
    static GameObject Find(string name) => GameObject.Find(name);
    static Vector3 At(string name) => Find(name).transform.position;
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static bool Shown(string name) => Get<SpriteRenderer>(name).enabled;
    /// <summary>
    /// An object can carry several AudioSources, for example the sun's Hi and Bye clips, so any
    /// source playing the named clip counts.
    /// </summary>
    static bool Playing(string name, string clip) => Find(name).GetComponents<AudioSource>().Any(source => source.isPlaying && source.clip.name == clip);
    /// <summary>
    /// Tests index this array as stars[0], stars[1] and Last(), so they depend on the order in
    /// which Host.Live returns the clones.
    /// </summary>
    static GameObject[] Stars() => Host.Live().Where(obj => obj.name == "Star(Clone)").ToArray();
    static string Counter => Get<TextMeshProUGUI>("Starcounter").text;

    // Flies into TriggerOne, where the stars spawn, and one frame more onto the star at (3.66, 0.93).
    static void EnterTriggerOne()
    {
        Frames(42, 1f, 0.33f);
        Frames(1);
    }

    // Clicks CannonLeft where it stands on screen, then holds the button with the cursor at a point.
    static void DragCannonLeft(Vector3 cursor, int frames)
    {
        // The press has to happen while the cursor is on the cannon's screen point so that it
        // picks the cannon up. Only after that does the held cursor move.
        Input.mousePosition = new Vector3(312f, 432f, 0f);
        Frames(1, mouse0: true);
        Input.mousePosition = cursor;
        Frames(frames, mouse0: true);
    }

    [Fact]
    public void ShipFliesWithTheAxesAndWrapsAtTheEdges()
    {
        Play();
        Frames(12, horizontal: 1f);
        Assert.Equal(1.0, At("Player").x, 3);
        Frames(60, vertical: 1f);
        // Sixty frames of upward input carry the ship past the top edge, so it shows up again near
        // the bottom.
        Assert.InRange(At("Player").y, -4.5f, -4f);
    }

    [Fact]
    public void AsteroidWrapsAtItsBounds()
    {
        Play();
        Find("Asteroid").transform.position = new Vector3(7.5f, 0f, 0f);
        Frames(1);
        // The bounds are not symmetric. Past x 7.5 the asteroid moves to x -7, and below y -5.5 it
        // moves to y 5.
        Assert.Equal(new Vector3(-7f, 0f, 0f), At("Asteroid"));
        Find("Asteroid").transform.position = new Vector3(0f, -5.5f, 0f);
        Frames(1);
        Assert.Equal(new Vector3(0f, 5f, 0f), At("Asteroid"));
    }

    [Fact]
    public void ShipPushesTheAsteroidAwayWithThePinsSound()
    {
        Play();
        Frames(30, 1f, -0.32f);
        Assert.True(Playing("Asteroid", "BowlingPins"));
        float before = (At("Asteroid") - At("Player")).magnitude;
        Frames(60);
        // After sixty idle frames the asteroid is exactly one unit further from the ship than
        // right after the contact.
        Assert.Equal(1.0, (At("Asteroid") - At("Player")).magnitude - before, 2);
    }

    [Fact]
    public void MusicPlaysItsClipsInTurnAndStartsOver()
    {
        Play();
        AudioSource music = Get<AudioSource>("Music");
        List<string> heard = new List<string>();
        for (int i = 0; i < 600; i++)
        {
            // A name is recorded only when the clip changes. Six hundred frames are enough to play
            // the three tracks and come back round to Track1.
            if (heard.LastOrDefault() != music.clip.name)
            {
                heard.Add(music.clip.name);
            }
            Frames(1);
        }
        Assert.Equal(new[] { "Track1", "Track2", "Track3", "Track1" }, heard);
    }

    [Fact]
    public void SettingsSliderSetsTheMusicVolume()
    {
        Play();
        // Escape opens the pause panel, and that panel is what shows the Settings button.
        Frames(1, escape: true);
        Click("Settings");
        Ui(() => Scenes.Drag(0.3f));
        Assert.Equal(0.3f, Get<AudioSource>("Music").volume);
    }

    [Fact]
    public void TouchedStarFadesOutAndIsCounted()
    {
        Play();
        EnterTriggerOne();
        Assert.Equal("Stars Collected: 1", Counter);
        SpriteRenderer touched = Stars().Last().GetComponent<SpriteRenderer>();
        Frames(30);
        // Thirty frames after the touch the star's alpha is about halfway, between 0.4 and 0.6.
        Assert.InRange(touched.color.a, 0.4f, 0.6f);
        Frames(32);
        // Sixty-two frames after the touch the faded star is gone, which leaves seven of the
        // eight.
        Assert.Equal(7, Stars().Length);
    }

    [Fact]
    public void StarCountsOnceDuringItsFadeAndTheCounterHidesAtTheEighth()
    {
        Play();
        EnterTriggerOne();
        // The ship flies off the fading star and back onto it, yet the counter still reads 1.
        Frames(10, horizontal: -1f);
        Frames(10, horizontal: 1f);
        Assert.Equal("Stars Collected: 1", Counter);
        // With the count set to seven, the next star touched is the eighth, and the Starcounter
        // object is then expected to be gone.
        Get<TextMeshProUGUI>("Starcounter").text = "Stars Collected: 7";
        Frames(17, 1f, 0.47f);
        Assert.Null(Find("Starcounter"));
    }

    [Fact]
    public void TriggerOneShowsTheTextAndSpawnsStarsThatOrbitOneByOne()
    {
        Play();
        EnterTriggerOne();
        Assert.NotNull(Find("StarText"));
        Assert.True(Playing("TriggerOne", "Wee"));
        GameObject[] stars = Stars();
        Assert.Equal(8, stars.Length);
        // Stars start orbiting one at a time. The first has already left its spawn point while the
        // second is still at its own.
        Assert.NotEqual(firstStarSpawn, stars[0].transform.position);
        Vector3 secondSpawn = new Vector3(3.936894f, 2.11038f, 0f);
        Assert.Equal(secondSpawn, stars[1].transform.position);
        Frames(90);
        Assert.NotEqual(secondSpawn, stars[1].transform.position);
    }

    [Fact]
    public void TriggerOneRefusesARepeatUntilItsCooldownEndsThenOrbitsOnlyTheNewStars()
    {
        Play();
        EnterTriggerOne();
        GameObject[] first = Stars();
        Frames(5, horizontal: -1f);
        Frames(5, horizontal: 1f);
        // An entry within about ten frames of the first one spawns nothing new.
        Assert.Equal(first, Stars());

        Frames(5, horizontal: -1f);
        // The ship waits outside the trigger long enough for the cooldown to run out before it
        // enters again.
        Frames(3600);
        Frames(5, horizontal: 1f);
        GameObject[] fresh = Stars().Except(first).ToArray();
        Assert.Equal(8, fresh.Length);
        Assert.NotEqual(firstStarSpawn, fresh[0].transform.position);
        Frames(10);
        // The first star from the earlier entry is still alive. It is expected to sit exactly 2.0
        // from its spawn point.
        Assert.True(first[0]);
        Assert.Equal(2.0, (first[0].transform.position - firstStarSpawn).magnitude, 3);
    }

    [Fact]
    public void EventTriggerRunsItsEventForTheShipAlone()
    {
        Play();
        // The cannon is dragged into the EventTrigger first, and it must not start the Chime. Only
        // the ship's arrival afterwards does.
        DragCannonLeft(new Vector3(420f, 540f, 0f), 40);
        Assert.False(Playing("EventTrigger", "Chime"));
        Frames(60, horizontal: -1f);
        Assert.True(Playing("EventTrigger", "Chime"));
    }

    [Fact]
    public void GassyPlanetPassesGasWhileTheShipIsInsideAndIsRelievedAfter()
    {
        Play();
        Frames(20, -1f, 0.5f);
        Assert.False(Shown("GassyPlanet"));
        // While the ship is inside, GassyPlanet2 moves to z -1. After the ship leaves it returns
        // to (-2, 1, 1).
        Assert.Equal(-1f, At("GassyPlanet2").z);
        Assert.True(Get<ParticleSystem>("Gassy Planet Trigger").isPlaying);
        Assert.True(Playing("Gassy Planet Trigger", "Fart"));
        Frames(20, 1f, -0.5f);
        Assert.True(Shown("GassyPlanet"));
        Assert.Equal(new Vector3(-2f, 1f, 1f), At("GassyPlanet2"));
        Assert.False(Get<ParticleSystem>("Gassy Planet Trigger").isPlaying);
        Assert.False(Playing("Gassy Planet Trigger", "Fart"));
        Assert.True(Playing("Gassy Planet Trigger", "Relief"));
    }

    [Fact]
    public void GassyPlanetShakesWhileTheShipIsInside()
    {
        Play();
        Frames(20, -1f, 0.5f);
        Assert.Contains("shake", Get<Animator>("GassyPlanet2").triggers);
        Frames(20, 1f, -0.5f);
        // On exit the shake trigger is cleared, not left set.
        Assert.Empty(Get<Animator>("GassyPlanet2").triggers);
    }

    [Fact]
    public void GalaxySpinsWithAWhoosh()
    {
        Play();
        Frames(48, -1f, -0.75f);
        // Entering leaves exactly one trigger, and leaving replaces it with TriggerExit alone.
        Assert.Equal(new[] { "Trigger" }, Get<Animator>("Galaxy").triggers);
        Assert.True(Playing("Galaxy", "Woosh"));
        Frames(48, 1f, 0.75f);
        Assert.Equal(new[] { "TriggerExit" }, Get<Animator>("Galaxy").triggers);
        Assert.False(Playing("Galaxy", "Woosh"));
    }

    [Fact]
    public void SunSaysHiAndByeWithItsFrontHiddenMeanwhile()
    {
        Play();
        Frames(30, vertical: 1f);
        Frames(54, horizontal: -1f);
        Assert.False(Shown("Sunfront1"));
        Assert.True(Playing("Sun", "Hi"));
        Frames(30, horizontal: 1f);
        Assert.True(Shown("Sunfront1"));
        Assert.True(Playing("Sun", "Bye"));
        Assert.False(Playing("Sun", "Hi"));
    }

    [Fact]
    public void SunSweatsWhileTheShipIsNear()
    {
        Play();
        string[] drops = { "SunSweat", "SunSweat1", "SunSweat2" };
        // None of the three drops is shown before the ship comes near.
        Assert.DoesNotContain(drops, Shown);
        Frames(30, vertical: 1f);
        Frames(54, horizontal: -1f);
        Assert.All(drops, drop => Assert.True(Shown(drop)));
        Assert.Contains("Trigger", Get<Animator>("SweatDrop").triggers);
        Frames(30, horizontal: 1f);
        Assert.DoesNotContain(drops, Shown);
        Assert.Equal(new[] { "TriggerExit" }, Get<Animator>("SweatDrop").triggers);
    }

    [Fact]
    public void WormHoleSlidesTheHiddenShipToItsExit()
    {
        Play();
        // Thirty-six frames up put the ship into the worm hole, and sixty more bring it to the
        // exit.
        Frames(36, vertical: 1f);
        Assert.False(Shown("Player"));
        Assert.True(Playing("WormHole", "Zoom"));
        Frames(60);
        Assert.Equal(At("WormHoleExit"), At("Player"));
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void WormHoleIgnoresASecondEntryWhileItSlides()
    {
        Play();
        Frames(36, vertical: 1f);
        Frames(10);
        // Placing the ship back on the worm hole in the middle of the slide does not restart it,
        // and it still ends at the exit.
        Find("Player").transform.position = At("WormHole");
        Frames(50);
        Assert.Equal(At("WormHoleExit"), At("Player"));
    }

    [Fact]
    public void DepthZoneSetsTheMoonsZ()
    {
        Play();
        Frames(30, vertical: -1f);
        Assert.Equal(-1f, At("Moon").z);
        Frames(30, vertical: 1f);
        Assert.Equal(1f, At("Moon").z);
    }

    [Fact]
    public void ClickedCannonMovesToTheHeldCursorFacingIt()
    {
        Play();
        DragCannonLeft(new Vector3(500f, 432f, 0f), 60);
        // The cannon follows the held cursor to x -4.8 and does not flip while the cursor is to
        // its right. The other cannon stays where it is.
        Assert.Equal(-4.8, At("CannonLeft").x, 2);
        Assert.False(Get<SpriteRenderer>("CannonLeft").flipX);
        Assert.Equal(new Vector3(6f, -2.5f, 0f), At("CannonRight"));
        Input.mousePosition = new Vector3(100f, 432f, 0f);
        // The button is not held here, yet moving the cursor to the cannon's left still flips it.
        Frames(1);
        Assert.True(Get<SpriteRenderer>("CannonLeft").flipX);
    }

    [Fact]
    public void BackgroundMovesWithTheCamera()
    {
        Play();
        Find("Main Camera").transform.position = new Vector3(4f, 2f, -10f);
        Frames(1);
        // The background follows half of the camera's x and y and keeps z at 10, so the camera at
        // (4, 2, -10) puts the background at (2, 1, 10).
        Assert.Equal(new Vector3(2f, 1f, 10f), At("Background"));
    }

    [Fact]
    public void FollowerWalksItsPathAndLoops()
    {
        Play();
        Vector3[] nodes = { At("Node0"), At("Node1"), At("Node2") };
        List<int> reached = new List<int>();
        for (int i = 0; i < 400; i++)
        {
            Frames(1);
            // IndexOf compares exact vectors, so a node counts only when the follower lands
            // exactly on it.
            int node = Array.IndexOf(nodes, At("Follower"));
            // The default of -1 lets node 0 be recorded the first time it is reached. The expected
            // order 1, 2, 0 shows that the follower starts out heading for Node1.
            if (node >= 0 && reached.LastOrDefault(-1) != node)
            {
                reached.Add(node);
            }
        }
        Assert.Equal(new[] { 1, 2, 0 }, reached.Take(3));
    }

    [Fact]
    public void SpawnerSendsATriangleAlongThePath()
    {
        Play();
        Frames(54, 1f, -0.78f);
        Frames(10);
        Vector3 triangle = At("Triangle(Clone)");
        // The triangle stays on the path's line at y -4.2 while its x moves between the ends.
        Assert.Equal(-4.2f, triangle.y);
        Assert.InRange(triangle.x, -4.9f, 5f);
    }

    [Fact]
    public void TitlePlayWaitsForItsSoundThenLoadsTheGameAndQuitEnds()
    {
        Play(0);
        Click("Play");
        Frames(25);
        // Twenty-five frames after the click the title is still active. By frame thirty-five the
        // game scene has loaded.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Frames(10);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Play(0);
        Click("Quit");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void TitleLoadsTheGameAtOnceWithNoSound()
    {
        Play(0);
        // With no sound to wait for, the click loads the game within the same frame.
        UnityEngine.Object.FindObjectOfType<MainMenu>().playSound = null;
        Click("Play");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EscapePausesAndResumesAndTitleReturns()
    {
        Play();
        Frames(1, escape: true);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PausePanel"));
        Frames(1, escape: true);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PausePanel"));
        Frames(1, escape: true);
        Click("Title");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Returning to the title brings the time scale back to 1 from the paused 0.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EscapeIsIgnoredWhileSettingsShowAndQuitEnds()
    {
        Play();
        Frames(1, escape: true);
        Click("Settings");
        Frames(1, escape: true);
        // With the settings open, escape is ignored and the game stays paused.
        Assert.Equal(0f, Time.timeScale);
        Click("Back");
        // After Back closes the settings, escape resumes the game again.
        Frames(1, escape: true);
        Assert.Equal(1f, Time.timeScale);
        Frames(1, escape: true);
        Click("Quit");
        Assert.True(Application.quitting);
    }
}
