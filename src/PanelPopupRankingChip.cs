/*
 * On open, the popup asks RankingManager for the league chips ranking. If no request goes out, it
 * draws right away from the data already held. Otherwise it draws when the rank record reply
 * arrives. Draw reads both the user list and the period end from RankingManager.
 */
using System.Collections.Generic;
using NetworkCommon;
using TableHeader;
using UnityEngine;

/// <summary>
/// The chips ranking of the user's league: its users, best first, and the time left in the period.
/// The users are asked for unless those held are fresh.
/// </summary>
public class PanelPopupRankingChip : UINetPopupPanel
{
    [SerializeField] UILabel labelList = null;
    [SerializeField] UILabel labelEndin = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = btn => Out();
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        // RequestRankRecord returning false means no reply is coming, so drawing must happen here
        // or the labels stay as they were.
        if (!Singleton<RankingManager>.Instance.RequestRankRecord(Enum_RankingType.WinningChipsMyLeague))
            Draw();
    }

    void Draw()
    {
        List<string> lines = new List<string>();
        foreach (RankUserItem user in Singleton<RankingManager>.Instance.GetRankData(Enum_RankingType.WinningChipsMyLeague))
            lines.Add((lines.Count + 1) + ". " + user.NickName + " " + user.Score.ToString("N0", System.Globalization.CultureInfo.InvariantCulture));
        labelList.text = string.Join("\n", lines);
        RankProperty property = Singleton<RankingManager>.Instance.GetRankProperty(Enum_RankingType.WinningChipsMyLeague);
        // Time left is the period's end ticks minus the server's current time. If there is no
        // period data, the label is empty.
        labelEndin.text = property == null ? string.Empty
            : Singleton<GlobalData>.Instance.GetEndinTime(new System.TimeSpan(property.endDateTicks - Singleton<GlobalData>.Instance.GetServerTime().Ticks));
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_RECORD, eMethodSequence.Third)]
    void OnRankRecord(Pack_RankRecord packet)
    {
        // Replies for other ranking types are ignored, since this popup shows only the league
        // chips ranking.
        if (packet.rankType == Enum_RankingType.WinningChipsMyLeague)
            Draw();
    }
}
