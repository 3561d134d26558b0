// Plays Unity's part for the space game: starts the title scene and plays one frame of 1/60 s for
// each line of standard input (see README.md for the words), printing the scene after "show" and at
// the end.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// Invariant culture makes float.Parse read "0.5" and the F2 output write a dot, whatever the
// machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Index 0 is the title scene; Scenes.Start registers both scenes and loads this one.
Scenes.Start(0);
string line;
// The quitting check comes before ReadLine, so once Quit is called no further input line is read;
// end of input also ends the loop.
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int times;
    // A leading integer is a repeat count: "30 Horizontal=1" plays 30 frames with the same words.
    // Without one the line is one frame; a count of 0 or less plays none.
    if (words.Length > 0 && int.TryParse(words[0], out times))
    {
        words = words[1..];
    }
    else
    {
        times = 1;
    }
    // Checked every frame, so a Quit in the middle of a repeated line skips the frames left.
    for (int i = 0; i < times && !Application.quitting; i++)
    {
        Frame(words);
    }
}
if (Application.quitting)
{
    Console.WriteLine("Application.Quit: the run ends");
}
Show();

static void Frame(string[] words)
{
    float horizontal = 0f, vertical = 0f;
    bool mouse0 = false, escape = false, show = false;
    // Clicks and slider drags are collected here, not run during parsing, so Host.Step can run
    // them after OnMouseDown and before the Updates.
    Action clicks = null;
    foreach (string word in words)
    {
        // The limit of 2 keeps any further '=' inside the value; a word with no '=' gets an empty
        // value.
        string[] pair = word.Split('=', 2);
        string value = pair.Length > 1 ? pair[1] : "";
        switch (pair[0])
        {
            case "Horizontal": horizontal = float.Parse(value); break;
            case "Vertical": vertical = float.Parse(value); break;
            case "mouse":
                // "mouse=960,540" gives screen x 960, y 540. The position stays on Input for later
                // frames until another mouse word sets it.
                float[] xy = value.Split(',').Select(float.Parse).ToArray();
                Input.mousePosition = new Vector3(xy[0], xy[1], 0f);
                break;
            // mouse0 means the button is held this frame; repeated on following lines, only the
            // first of them counts as a press.
            case "mouse0": mouse0 = true; break;
            case "Escape": escape = true; break;
            case "click": clicks += () => Say(Scenes.Click(value), "no button " + value + " shows"); break;
            case "volume": clicks += () => Say(Scenes.Drag(float.Parse(value)), "the settings panel is hidden"); break;
            case "show": show = true; break;
            default: Console.WriteLine("unknown word: " + word); break;
        }
    }
    Host.Step(horizontal, vertical, mouse0, escape, clicks);
    // The scene is printed after the frame has run, so it shows that frame's effects.
    if (show)
    {
        Show();
    }
}

// Prints the message only when the action reports it did nothing.
static void Say(bool done, string otherwise)
{
    if (!done)
    {
        Console.WriteLine(otherwise);
    }
}

// The scene: each active object with its position, sprite, sounds playing, triggers, particles and text.
static void Show()
{
    Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}, time scale {Time.timeScale}");
    foreach (GameObject obj in Host.Live())
    {
        StringBuilder text = new StringBuilder(obj.name + " " + obj.transform.position);
        SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();
        if (sprite)
        {
            text.Append(sprite.enabled ? $", sprite alpha {sprite.color.a:F2}" + (sprite.flipX ? " flipped" : "") : ", sprite hidden");
        }
        foreach (AudioSource source in obj.GetComponents<AudioSource>().Where(source => source.isPlaying))
        {
            text.Append($", plays {source.clip.name} (pitch {source.pitch:F2}{(source.loop ? ", loop" : "")}, volume {source.volume:F2})");
        }
        Animator animator = obj.GetComponent<Animator>();
        if (animator && animator.triggers.Count > 0)
        {
            text.Append(", triggers " + string.Join(" ", animator.triggers));
        }
        // The property pattern also fails when the object has no ParticleSystem, so a null never
        // reaches isPlaying.
        if (obj.GetComponent<ParticleSystem>() is { isPlaying: true })
        {
            text.Append(", particles playing");
        }
        TextMeshProUGUI label = obj.GetComponent<TextMeshProUGUI>();
        if (label)
        {
            text.Append($", text \"{label.text}\"");
        }
        Console.WriteLine(text);
    }
}
