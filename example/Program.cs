// The example host: loads the menu, plays the game from lines of typed input and prints what the scripts changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Axis names a word may set as name=value; an underscore stands for a space, so Mouse_X=1.5
    /// sets Mouse X.
    /// </summary>
    static readonly string[] Axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(Scenes.Menu);
        Console.WriteLine(State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var frames = 1;
            var keys = new List<KeyCode>();
            var axes = new Dictionary<string, float>();
            // Each word is tried in turn: a whole number sets the frame count, the last one
            // winning; a KeyCode name is held; click=name clicks that active object at once,
            // before any frame runs; axis=value reads a dot decimal. So "Space Mouse_Y=-1 5" holds
            // Space with Mouse Y at -1 for five frames.
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = word.Replace('_', ' ').Split('=');
                if (int.TryParse(word, out var count)) frames = count;
                else if (pair.Length == 1 && Enum.TryParse<KeyCode>(word, out var key)) keys.Add(key);
                else if (pair.Length == 2 && pair[0] == "click" && GameObject.Find(pair[1]) is GameObject target) Host.Click(target);
                else if (pair.Length == 2 && Axes.Contains(pair[0]) && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) axes[pair[0]] = value;
                else Console.WriteLine("unknown, skipped: " + word);
            }
            // The input holds for every frame of the line, so a key reads as pressed only on the
            // first; an empty line runs one frame with nothing held.
            Host.SetInput(keys, axes);
            for (var i = 0; i < frames; i++) Host.Frame();
            Console.WriteLine(State());
        }
    }

    static string State()
    {
        var state = $"frame {Time.frameCount} level {Application.loadedLevel}";
        if (Application.loadedLevel != Scenes.Level) return state;
        var (pitch, yaw) = Scenes.Look();
        // The ship's own creature counter is printed beside the tag count so the two can be
        // compared.
        return state + $" | ship {Show(Scenes.Ship.transform.position)} roll {Scenes.Roll()} | camera pitch {pitch} yaw {yaw}"
            + $" | {Scenes.Energy.text} {Scenes.Health.text} {Scenes.Catches.text}"
            + $" | victory {(Scenes.Victory.activeSelf ? "on" : "off")} defeat {(Scenes.Defeat.activeSelf ? "on" : "off")}"
            + $" | creatures {GameObject.FindGameObjectsWithTag("Secuestrable").Length} (live count {Scenes.Ship.GetComponent<Movimiento_Nave>().enemigosenmapa})"
            + $" trash {GameObject.FindGameObjectsWithTag("Basura").Length} | beam copies {Scenes.Tractor.transform.childCount} | streak {Show(Scenes.Streak.transform.position)}";
    }

    /// <summary>
    /// Invariant culture keeps a dot as decimal mark whatever the locale.
    /// </summary>
    static string Show(Vector3 v) => string.Create(CultureInfo.InvariantCulture, $"({v.x:F2}, {v.y:F2}, {v.z:F2})");
}
