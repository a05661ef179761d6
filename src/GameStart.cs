using System;
using System.Linq;
using System.Text.Json;
using NetworkCommon;
using TableHeader;
using UnityEngine;

/// <summary>
/// The game's start: loads the tables, creates the managers that live on objects, asks the store for
/// the prices of the products bought in it and sets the purchases' handler going, connects to the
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
        new GameObject("PlayGameManager").AddComponent<PlayGameManager>();
        new GameObject("PhaseManager").AddComponent<PhaseManager>();

        // The in-app rows are bought in the store; the others are paid in game money.
        InAppManager.Instance.Init(Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Store_New3>()
            .Where(row => StaticUtil.IsIAP(row.Key)).Select(row => row.Value.ProductID).ToArray());
        InAppManager.Instance.QueryInventory(null);
        Singleton<GameObjectNetworkFrame>.Instance.AddListener(new MessageListener(Singleton<InAppPurchaseHandler>.Instance));

        GameObjectNetworkFrame frame = Singleton<GameObjectNetworkFrame>.Instance;
        frame.AddListener(new MessageListener(Singleton<UserManager>.Instance));
        frame.AddListener(new MessageListener(Singleton<GlobalData>.Instance));
        frame.AddListener(new MessageListener(Singleton<LibraManager>.Instance));
        frame.AddListener(new MessageListener(Singleton<RankingManager>.Instance));

        JsonElement settings = JsonDocument.Parse(Resources.Load<TextAsset>("Settings").text).RootElement;
        new GameObject("TapjoyManager").AddComponent<TapjoyManager>().SetTapjoy(Enum.Parse<TapjoyManager.serverType>(settings.GetProperty("TapjoyServerType").GetString()));
        if (frame.Connect(settings.GetProperty("ServerIP").GetString(), settings.GetProperty("ServerPort").GetInt32()))
            frame.RequestMyPlayerData();
    }

    void Update()
    {
        Singleton<GameObjectNetworkFrame>.Instance.FrameMove();
    }
}
