// The host's part: plays what Unity and the device would do around the game's scripts. It starts
// the game server stand-in, adds the game's boot object, runs the player loop and reads typed
// commands from standard input (see README.md).
using System;
using System.IO;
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

        Prefabs.Register();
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
                case "open":
                    Open(arg);
                    break;
                case "click":
                    Click(arg);
                    break;
                case "back":
                    UIPopupPanelManager.EventEscape();
                    break;
                case "show":
                    Show();
                    break;
                case "notify":
                    // The pushed message arrives on the network's own time: wait until it is there.
                    if (server.Notify(arg))
                        for (int i = 0; i < 500 && !Singleton<GameObjectNetworkFrame>.Instance.HasPending; i++)
                            System.Threading.Thread.Sleep(2);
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

    /// <summary>Opens a panel as the game does: PopupUI.GetPanel, then UIPopupPanelManager.PlayPopup.</summary>
    static void Open(string name)
    {
        UIPopupPanel panel = Singleton<PopupUI>.Instance.GetPanel<UIPopupPanel>(name);
        if (panel != null) UIPopupPanelManager.PlayPopup(panel);
    }

    /// <summary>Taps the named object (or path) of the top panel: its click listener gets it.</summary>
    static void Click(string name)
    {
        UIPopupPanel top = UIPopupPanelManager.TopPanel;
        Transform target = top == null ? null : top.transform.Find(name) ?? Find(top.transform, name);
        UIEventListener listener = target == null ? null : target.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null || !target.gameObject.activeInHierarchy)
            Console.WriteLine("nothing to click: " + name);
        else if (Singleton<PopupUI>.Instance.IsTouchDefence)
            Console.WriteLine("touch blocked (touch defence on)");
        else
            listener.onClick(target.gameObject);
    }

    static Transform Find(Transform t, string name)
    {
        foreach (Transform child in t)
        {
            if (child.name == name) return child;
            Transform found = Find(child, name);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>Prints the top panel's active objects and label texts.</summary>
    static void Show()
    {
        UIPopupPanel top = UIPopupPanelManager.TopPanel;
        if (top == null) Console.WriteLine("(no panel open)");
        else Show(top.transform, "");
    }

    static void Show(Transform t, string indent)
    {
        if (!t.gameObject.activeSelf) return;
        UILabel label = t.GetComponent<UILabel>();
        Console.WriteLine(indent + t.name + (label != null ? ": \"" + label.text + "\"" : ""));
        foreach (Transform child in t) Show(child, indent + "  ");
    }
}
