using System.Collections.Generic;
using NetworkCommon;
using TableHeader;
using UnityEngine;

/// <summary>
/// Holds the ranking periods and each ranking's users as the server sent them. A ranking's users
/// are asked for again only once they are older than RECORD_REFRESH_SECONDS.
/// </summary>
public class RankingManager : Singleton<RankingManager>
{
    const float RECORD_REFRESH_SECONDS = 60f;

    List<RankProperty> m_properties = new List<RankProperty>();
    Dictionary<Enum_RankingType, List<RankUserItem>> m_records = new Dictionary<Enum_RankingType, List<RankUserItem>>();
    Dictionary<Enum_RankingType, float> m_recordTimes = new Dictionary<Enum_RankingType, float>();

    public void SetRankProperty(bool isForce)
    {
        Singleton<GameObjectNetworkFrame>.Instance.RequestRankProperty(isForce);
    }

    public List<RankProperty> GetRankProperty()
    {
        return m_properties;
    }

    public RankProperty GetRankProperty(Enum_RankingType type)
    {
        return m_properties.Find(p => p.rankType == type);
    }

    /// <summary>
    /// Asks for the ranking's users unless those held are fresh; false when nothing was sent.
    /// </summary>
    public bool RequestRankRecord(Enum_RankingType type)
    {
        float time;
        if (m_recordTimes.TryGetValue(type, out time) && Time.time - time < RECORD_REFRESH_SECONDS)
            return false;
        Singleton<GameObjectNetworkFrame>.Instance.RequestRankRecord(type);
        return true;
    }

    public List<RankUserItem> GetRankData(Enum_RankingType type)
    {
        List<RankUserItem> list;
        return m_records.TryGetValue(type, out list) ? list : new List<RankUserItem>();
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_PROPERTY, eMethodSequence.First)]
    void OnRankProperty(Pack_RankProperty packet)
    {
        if (packet.errCode == ErrCode.Success)
            m_properties = packet.list;
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_RECORD, eMethodSequence.First)]
    void OnRankRecord(Pack_RankRecord packet)
    {
        if (packet.code == ErrCode.Success)
            m_records[packet.rankType] = packet.list;
        if (packet.code == ErrCode.Success || packet.code == ErrCode.RankRecord_Request_Wait_More)
            m_recordTimes[packet.rankType] = Time.time;
    }
}
