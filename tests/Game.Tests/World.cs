using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the host does (the server stand-in at the settings' address, then the boot
/// object) once per run, and serves test accounts from their own server stand-ins.
/// </summary>
static class World
{
    static bool s_booted;

    public static void Boot()
    {
        if (s_booted) return;
        s_booted = true;
        new GameServer.GameServer(Path.Combine(System.AppContext.BaseDirectory, "account.json")).Start();
        Prefabs.Register();
        new GameObject("GameStart").AddComponent<GameStart>();
        RunUntilIdle();
        // The first run's Play Games sign-in, half a second in, is over before any test signs out.
        EngineLoop.Wait(0.6f);
    }

    /// <summary>
    /// Connects the game to a new server stand-in for this account and loads its data, on a closed
    /// UI: no popup open, none kept from an earlier test (each is made afresh from its prefab), no
    /// touch defence.
    /// </summary>
    public static GameServer.GameServer Serve(string accountJson)
    {
        Boot();
        while (UIPopupPanelManager.TopPanel != null) UIPopupPanelManager.TopPanel.Out();
        foreach (UIPopupPanel panel in ((Dictionary<string, UIPopupPanel>)Singleton<PopupUI>.Instance.Get("m_panels")).Values)
            UnityEngine.Object.Destroy(panel.gameObject);
        foreach (PopupUI.TOUCH_DEFENCE_TYPE type in Enum.GetValues<PopupUI.TOUCH_DEFENCE_TYPE>())
            Singleton<PopupUI>.Instance.StopTouchDefence(type);
        string path = Path.GetTempFileName();
        File.WriteAllText(path, accountJson);
        var server = new GameServer.GameServer(path);
        server.Start("127.0.0.1", 0);
        Singleton<GameObjectNetworkFrame>.Instance.Connect("127.0.0.1", server.Port);
        Singleton<GameObjectNetworkFrame>.Instance.RequestMyPlayerData();
        RunUntilIdle();
        return server;
    }

    public static void RunUntilIdle()
    {
        EngineLoop.Frame();
        for (int i = 0; i < 1000 && Singleton<GameObjectNetworkFrame>.Instance.HasPending; i++)
        {
            System.Threading.Thread.Sleep(2);
            EngineLoop.Frame();
        }
    }
}
