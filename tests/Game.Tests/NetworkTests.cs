using System.Collections.Generic;
using NetworkCommon;
using Xunit;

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
