// The start program: does the engine's part. Starts in scene 0, plays a frame for each line typed on
// standard input (see Scenes.Play) and prints what the screen shows after it.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Objects that the "shown:" line lists when they are active. Scenes.Game makes each of them,
    /// and Screen reads them only after it has found Player1.
    /// </summary>
    static readonly string[] Panels = { "Music", "Heads", "Tails", "GameOver", "TimesUp", "TimesUpBackground",
        "PausePanel", "PauseBackground", "GamepadMenu", "Entry1", "Entry2", "Entry3" };

    static void Main()
    {
        // Open builds the main menu at once instead of at the end of a frame, so the first screen
        // shows the menu before any input is read.
        Scenes.Open(0);
        Screen();
        string line;
        // The loop stops at the end of input, or once a script has called Application.Quit. Play
        // also checks hasQuit between the frames of one line.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Scenes.Play(line);
            Screen();
        }
    }

    /// <summary>
    /// This searches all objects, hidden ones included, unlike GameObject.Find, which skips
    /// inactive objects. Hidden panels and hidden players still have to be printed.
    /// </summary>
    static GameObject Get(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static void Screen()
    {
        Console.WriteLine($"== {SceneManager.loaded}  time {Time.time:0.00}  timeScale {Time.timeScale}");
        // The main menu has no players, so only the header line is printed there.
        if (Get("Player1") == null) return;
        foreach (var player in new[] { Get("Player1"), Get("Player2") })
            Console.WriteLine($"{player.name} {player.tag}{(player.activeSelf ? "" : " (hidden)")} at {player.transform.position}"
                + $" facing {player.transform.eulerAngles.y:0}  "
                + string.Join(" ", player.GetComponent<Animator>().values.Select(v => $"{v.Key}={v.Value:0.#}")));
        Console.WriteLine("labels: " + string.Join("  ", Engine.objects.Where(o => o.GetComponent<TextMeshProUGUI>() != null)
            .Select(o => $"{o.name}={o.GetComponent<TextMeshProUGUI>().text}")));
        Console.WriteLine("bars: " + string.Join("  ", Engine.objects.Where(o => o.GetComponent<Image>() != null)
            .Select(o => $"{o.name}={o.GetComponent<Image>().fillAmount:0.000}")));
        Console.WriteLine("shown: " + string.Join(" ", Panels.Where(name => Get(name).activeSelf)));
        Console.WriteLine($"cameras: {Get("Camera1").transform.position} {Get("Camera2").transform.position}");
        Console.WriteLine($"chest {Get("Chest").GetComponent<Animator>().trigger}"
            + $"  water offset {Get("Water").GetComponent<Renderer>().material.mainTextureOffset.y:0.00}"
            + $"  pickup {Get("Pickup").transform.eulerAngles.y:0}  wheel {Get("Wheel").transform.eulerAngles.x:0}"
            + "  barrels: " + string.Join(" ", Engine.objects.Where(o => o.name.StartsWith("Barrel")).Select(o => o.name)));
    }
}
