// The host's part: plays what Unity and the device would do around the game's scripts. It starts
// the game server stand-in, adds the game's boot object, runs the player loop and reads typed
// commands from standard input (see README.md).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string account = args.Length > 0 ? args[0] : Path.Combine("stubs", "GameServer", "account.json");
        // The device's prefs are kept beside the account, so each account has its own device.
        PlayerPrefs.FilePath = Path.ChangeExtension(account, ".prefs.json");
        var server = new GameServer.GameServer(account);
        server.Start();

        new GameObject("GameStart").AddComponent<GameStart>();
        RunUntilIdle();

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
                    server.Stop();
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    continue;
            }
            RunUntilIdle();
        }
        EngineLoop.Quit();
        server.Stop();
    }

    /// <summary>Runs frames until every request is answered and every packet handed on.</summary>
    static void RunUntilIdle()
    {
        GameObjectNetworkFrame frame = Singleton<GameObjectNetworkFrame>.Instance;
        EngineLoop.Frame();
        for (int i = 0; i < 500 && frame.HasPending; i++)
        {
            System.Threading.Thread.Sleep(2);
            EngineLoop.Frame();
        }
    }

    static void Show()
    {
        foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
            Show(root, "");
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        UILabel label = t.GetComponent<UILabel>();
        Console.WriteLine(indent + t.name + (label != null ? ": \"" + label.text + "\"" : ""));
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
