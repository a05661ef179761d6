// The host's part: plays what Unity and the device would do around the game's scripts. It runs
// the player loop and reads typed commands from standard input (see README.md).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "archery-playerprefs.json");
        EngineLoop.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            string arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "frames":
                    for (int i = int.Parse(arg); i > 0; i--) EngineLoop.Frame();
                    break;
                case "wait":
                    EngineLoop.Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "pause":
                    EngineLoop.ApplicationPause(true);
                    break;
                case "resume":
                    EngineLoop.ApplicationPause(false);
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    EngineLoop.Quit();
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    continue;
            }
            EngineLoop.Frame();
        }
        EngineLoop.Quit();
    }

    static void Show()
    {
        foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject))
            Show(root.transform, "");
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        UILabel label = t.GetComponent<UILabel>();
        Console.WriteLine(indent + t.name + (label != null ? ": \"" + label.text + "\"" : ""));
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
