using System.Text.Json;
using NetworkCommon;
using UnityEngine;

/// <summary>
/// The game's start: loads the tables, creates the managers that live on objects, connects to the
/// game server named in the game's settings and asks for the player's data. It then hands the
/// network's packets on once a frame.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Singleton<TableManager>.Instance.LoadTables();

        new GameObject("LocalPushManager").AddComponent<LocalPushManager>();

        GameObjectNetworkFrame frame = Singleton<GameObjectNetworkFrame>.Instance;
        frame.AddListener(new MessageListener(Singleton<UserManager>.Instance));
        frame.AddListener(new MessageListener(Singleton<GlobalData>.Instance));
        frame.AddListener(new MessageListener(Singleton<LibraManager>.Instance));
        frame.AddListener(new MessageListener(Singleton<RankingManager>.Instance));

        JsonElement settings = JsonDocument.Parse(Resources.Load<TextAsset>("Settings").text).RootElement;
        if (frame.Connect(settings.GetProperty("ServerIP").GetString(), settings.GetProperty("ServerPort").GetInt32()))
            frame.RequestMyPlayerData();
    }

    void Update()
    {
        Singleton<GameObjectNetworkFrame>.Instance.FrameMove();
    }
}
