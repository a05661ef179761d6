using System.Collections.Generic;
using NetworkCommon;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLoadsTheAccountsPlayerFromTheServer()
    {
        World.Boot();
        World.Serve("{ \"sessionId\": 1001, \"nickname\": \"Robin\", \"level\": 7, \"chips\": 12000, \"stamina\": 2, \"items\": [ { \"tableId\": 5001, \"durable\": 3 } ] }");
        UserData user = Singleton<UserManager>.Instance.LocalUser;
        Assert.Equal((1001L, "Robin", 7, 12000L, 2), (user.ID, user.playerData.NickName, user.playerData.Level, user.playerData.Chip, user.playerData.Stamina));
        Assert.Equal((5001, 3), (user.Items[0].TableID, user.Items[0].DurablePoint));
    }
}

public class NetworkFrameTests
{
    static readonly List<string> s_log = new List<string>();

    class Panel
    {
        [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.Third)]
        void OnData(Pack_MyPlayerData packet) { s_log.Add("panel " + packet.player.NickName); }
    }

    class Store
    {
        [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.First)]
        void OnData() { s_log.Add("store"); }
    }

    [Fact]
    public void ReplyReachesEveryHandlerOfItsIdFirstBeforeThird()
    {
        World.Serve("{ \"sessionId\": 5, \"nickname\": \"Ann\" }");
        GameObjectNetworkFrame frame = Singleton<GameObjectNetworkFrame>.Instance;
        var panel = new Panel();
        var store = new Store();
        frame.AddListener(new MessageListener(panel));
        frame.AddListener(new MessageListener(store));
        frame.RequestMyPlayerData();
        Assert.Empty(s_log);
        World.RunUntilIdle();
        Assert.Equal(new[] { "store", "panel Ann" }, s_log);

        frame.RemoveListener(panel);
        frame.RemoveListener(store);
        frame.RequestMyPlayerData();
        World.RunUntilIdle();
        Assert.Equal(2, s_log.Count);
    }
}
