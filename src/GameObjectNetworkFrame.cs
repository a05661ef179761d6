using System.Collections.Generic;
using Nettention.Proud;
using NetworkCommon;
using UnityEngine;

/// <summary>
/// The game's connection to the game server: sends the requests and hands each arriving packet to
/// every registered handler of its id, in eMethodSequence order across listeners. Packets are
/// handed on in FrameMove, once a frame.
/// </summary>
public class GameObjectNetworkFrame : Singleton<GameObjectNetworkFrame>
{
    NetClient m_client = new NetClient();
    List<MessageListener> m_listeners = new List<MessageListener>();
    List<PeriodRewardItem> m_periodRewards = new List<PeriodRewardItem>();

    public GameObjectNetworkFrame()
    {
        m_client.ReceivedMessageHandler = OnReceived;
        AddListener(new MessageListener(this));
    }

    public IEnumerable<PeriodRewardItem> GetPeriodRewards
    {
        get { return m_periodRewards; }
    }

    /// <summary>
    /// True while a request is not yet answered or a packet not yet handed on.
    /// </summary>
    public bool HasPending
    {
        get { return m_client.HasPending; }
    }

    public bool IsConnected
    {
        get { return m_client.IsConnected; }
    }

    public bool Connect(string ip, int port)
    {
        NetConnectionParam param = new NetConnectionParam();
        param.serverIP = ip;
        param.serverPort = (ushort)port;
        bool connected = m_client.Connect(param);
        Debug.Log("GameObjectNetworkFrame: connect " + ip + ":" + port + (connected ? " ok" : " failed"));
        return connected;
    }

    public void AddListener(MessageListener listener)
    {
        if (!m_listeners.Exists(l => l.Target == listener.Target))
            m_listeners.Add(listener);
    }

    public void RemoveListener(object target)
    {
        m_listeners.RemoveAll(l => l.Target == target);
    }

    public void FrameMove()
    {
        m_client.FrameMove();
    }

    void OnReceived(Message message)
    {
        List<MessageListener.Handler> handlers = new List<MessageListener.Handler>();
        foreach (MessageListener listener in m_listeners.ToArray())
            handlers.AddRange(listener.GetHandlers(message.id));
        // A stable sort keeps the order of registration within one sequence.
        List<MessageListener.Handler> ordered = new List<MessageListener.Handler>();
        for (eMethodSequence seq = eMethodSequence.First; seq <= eMethodSequence.Last; seq++)
            ordered.AddRange(handlers.FindAll(h => h.sequence == seq));
        foreach (MessageListener.Handler handler in ordered)
            handler.Invoke(message);
    }

    void Send(RmiID id, object args = null)
    {
        if (!m_client.Send(StaticUtil.Pack(id, args)))
            Debug.LogWarning("GameObjectNetworkFrame: not connected, " + id + " dropped");
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_PERIOD_REWARD_LIST, eMethodSequence.First)]
    void OnPeriodRewardList(Pack_PeriodRewardItem packet)
    {
        m_periodRewards = packet.list;
    }

    public void RequestMyPlayerData()
    {
        Send(ProudNetInfo.C_TO_GS_REQ_MY_PLAYER_DATA);
    }

    public void RequestStamina()
    {
        Send(ProudNetInfo.C_TO_GS_REQ_STAMINA);
    }

    /// <summary>
    /// Asks the server to wait longer for the ping while the app is in a plugin's screen (store,
    /// sign-in), or to go back to the normal wait.
    /// </summary>
    public void RequestNotifyExtendCheckPingTime(bool extend)
    {
        Send(ProudNetInfo.C_TO_GS_NOTIFY_EXTEND_CHECK_PING_TIME, new { extend = extend });
    }

    /// <summary>
    /// Asks for the ranking periods; unless forced, the server answers RankProperty_Same when
    /// nothing changed since it last sent them.
    /// </summary>
    public void RequestRankProperty(bool isForce)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_RANK_PROPERTY, new { isForce = isForce });
    }

    public void RequestRankRecord(TableHeader.Enum_RankingType type)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_RANK_RECORD, new { rankType = type.ToString() });
    }

    /// <summary>
    /// Claims a period reward (its RewardCenter row id).
    /// </summary>
    public void RequestRecvPeriodReward(int tableID)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_RECV_PERIOD_REWARD, new { tableID = tableID });
    }

    /// <summary>
    /// Buys a store row with chips or cash; an in-app row comes with the store's receipt.
    /// </summary>
    public void RequestPurchaseItem(int storeID, string receipt, long purchaseKey)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_PURCHASE_ITEM, new { storeID = storeID, receipt = receipt, purchaseKey = purchaseKey });
    }

    public void ReqeustRoulette(TableHeader.Enum_RouletteType type)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_ROULETTE, new { rouletteType = type.ToString() });
    }

    /// <summary>
    /// Asks which server group the game runs in (the offerwall connects once it is known).
    /// </summary>
    public void RequestServerGroup()
    {
        Send(ProudNetInfo.C_TO_GS_REQ_GROUP_SERVER);
    }

    public void RequestNotifyClickOfferwall()
    {
        Send(ProudNetInfo.C_TO_GS_NOTIFY_CLICK_OFFERWALL);
    }

    /// <summary>
    /// Claims the reward of the progressive video step watched (1-based).
    /// </summary>
    public void RequestRewardProgressiveVideoAD(int sequenceID)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_REWARD_PROGRESSIVEVIDEOAD, new { sequenceID = sequenceID });
    }

    /// <summary>
    /// Asks for the progressive video chain again once its reset time has passed.
    /// </summary>
    public void NotifyRefreshProgressiveVideoADInfo()
    {
        Send(ProudNetInfo.C_TO_GS_NOTIFY_REFRESH_PROGRESSIVEVIDEOAD);
    }

    /// <summary>
    /// Records the user's answer to the targeted-ad consent (1 no, 2 yes).
    /// </summary>
    public void RequestPrivacyPolicyUpdate(int privacyPolicy)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_PRIVACY_POLICY_UPDATE, new { privacyPolicy = privacyPolicy });
    }

    /// <summary>
    /// Asks how many users are matching on each stage.
    /// </summary>
    public void RequestPvPUserCount(bool isForce)
    {
        Send(ProudNetInfo.C_TO_GS_REQ_PVP_USER_COUNT, new { isForce = isForce });
    }

    public void RequestRecvFirstPurchaseReward()
    {
        Send(ProudNetInfo.C_TO_GS_REQ_RECV_FIRST_PURCHASE_REWARD);
    }
}
