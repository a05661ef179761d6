using System;
using System.Collections.Generic;
using System.Text.Json;
using NetworkCommon;
using TableHeader;
using UnityEngine;

/// <summary>
/// Game-wide state: the server's clock and the data the device keeps.
/// </summary>
public class GlobalData : Singleton<GlobalData>
{
    const string SAGA_DATA_KEY = "SagaData";

    public enum ShowPolicyType
    {
        Offerwall,
        Ad,
    }

    /// <summary>
    /// The user's answer to the targeted-ad consent: 0 not asked yet, 1 no, 2 yes.
    /// </summary>
    public int privacy_policy;
    /// <summary>
    /// What asked for the consent, so it resumes once the answer is recorded.
    /// </summary>
    public ShowPolicyType show_policy_type;
    /// <summary>
    /// The free-play video a stage asked for while the consent was asked, played once it is answered.
    /// </summary>
    public PeriodRewardManager.RewardType privacy_policy_pvp_stage_type;
    public KeyValuePair<GameObject, int> privacy_policy_pvp_stage_callback;

    public CommonDefines.GameMode game_mode;
    /// <summary>
    /// The stage last played (0 none), centred when the stage list opens again.
    /// </summary>
    public int selected_pvp_id;
    /// <summary>
    /// The stage a watched free-play video lets the user play without the fee (0 none).
    /// </summary>
    public int selected_free_stage_id;
    public int curStageID;
    /// <summary>
    /// The fees and reward of the stage the match is played on.
    /// </summary>
    public int reward_chip;
    public int rent_fee;
    public int entry_fee;
    /// <summary>
    /// The level the level-up popups last showed; set to the first level the server sends (0 before).
    /// </summary>
    public int pre_level;
    /// <summary>
    /// True while the first-purchase reward waits to be received.
    /// </summary>
    public bool HaveFristPurchaseReward;

    List<int> m_shownUnlockItems = new List<int>();

    long m_serverTicks;
    float m_serverTimeReceivedAt;
    int m_sequenceID;
    long m_sequenceResetTicks;

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.First)]
    void OnMyPlayerData(Pack_MyPlayerData packet)
    {
        m_serverTicks = packet.serverTime;
        m_serverTimeReceivedAt = Time.time;
        privacy_policy = packet.privacyPolicy;
        if (pre_level == 0)
            pre_level = packet.player.Level;
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_NOTIFY_FIRST_PURCHASE_REWARD_STATE, eMethodSequence.First)]
    void OnFirstPurchaseRewardState(Pack_Bool packet)
    {
        HaveFristPurchaseReward = packet.value;
    }

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_RECV_FIRST_PURCHASE_REWARD, eMethodSequence.First)]
    void OnRecvFirstPurchaseReward(Pack_RecvFirstPurchaseRewardResult packet)
    {
        if (packet.code == ErrCode.Success)
            HaveFristPurchaseReward = false;
    }

    /// <summary>
    /// The rankings need the app version in the RankAvailableVersion config, or later (the app's
    /// version is in the game's settings).
    /// </summary>
    public bool IsAvailableRankInThisVersion
    {
        get
        {
            string needed = Singleton<TableManager>.Instance.GetConfigValue<string>("RankAvailableVersion");
            string version = JsonDocument.Parse(Resources.Load<TextAsset>("Settings").text).RootElement.GetProperty("AppVersion").GetString();
            return string.IsNullOrEmpty(needed) || new Version(version) >= new Version(needed);
        }
    }

    /// <summary>
    /// The first-purchase offer shows until the user has bought something and received its reward.
    /// </summary>
    public bool IsAvailableFirstPurchaseUI()
    {
        return Singleton<UserManager>.Instance.GetPurchaseAmount() <= 0 || HaveFristPurchaseReward;
    }

    /// <summary>
    /// Records the equipment the user holds as seen, so only equipment got later shows as new.
    /// </summary>
    public void SetNewItemData()
    {
        List<int> seen = new List<int>();
        foreach (GameItem item in Singleton<UserManager>.Instance.LocalUser.Items)
        {
            TableHeader_ItemBase data = Singleton<TableManager>.Instance.GetItemData(item.TableID);
            if (data != null && data.ItemType == Enum_ItemType.Equipment)
                seen.Add(item.TableID);
        }
        Singleton<LocalData>.Instance.SaveString(LocalData.DataType.New_Equipment, JsonSerializer.Serialize(seen));
    }

    /// <summary>
    /// The items (ItemBase rows) the levels gained since pre_level unlock, less those already shown.
    /// </summary>
    public List<int> GetUnlockItemList()
    {
        List<int> list = new List<int>();
        foreach (KeyValuePair<int, TableHeader_ItemBase> row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_ItemBase>())
        {
            if (row.Value.RequiredLevel > pre_level && row.Value.RequiredLevel <= Singleton<UserManager>.Instance.LocalUser.playerData.Level
                && !m_shownUnlockItems.Contains(row.Key))
                list.Add(row.Key);
        }
        return list;
    }

    /// <summary>
    /// Marks the items unlocked up to the user's level as shown.
    /// </summary>
    public void SetUnlockItemList()
    {
        foreach (KeyValuePair<int, TableHeader_ItemBase> row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_ItemBase>())
        {
            if (row.Value.RequiredLevel <= Singleton<UserManager>.Instance.LocalUser.playerData.Level && !m_shownUnlockItems.Contains(row.Key))
                m_shownUnlockItems.Add(row.Key);
        }
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_NOTIFY_PROGRESSIVE_VIDEOAD_REFRESH, eMethodSequence.First)]
    void OnProgressiveVideoADInfo(Pack_NotifyProgressiveVideoADInfo packet)
    {
        m_sequenceID = packet.SequenceID;
        m_sequenceResetTicks = packet.ResetTime;
    }

    public bool IsNetPlay()
    {
        return Singleton<GameObjectNetworkFrame>.Instance.IsConnected;
    }

    /// <summary>
    /// True while the user hasn't answered the targeted-ad consent.
    /// </summary>
    public bool ShowTargerAdPopup()
    {
        return privacy_policy == 0;
    }

    /// <summary>
    /// The progressive video step to watch next (FyberManager.SequenceID; Five when all are watched).
    /// </summary>
    public int SequenceID()
    {
        return m_sequenceID;
    }

    public DateTime SequenceResetTime()
    {
        return new DateTime(m_sequenceResetTicks);
    }

    /// <summary>
    /// A reward centre countdown: "03:59:59", hours counted past a day; a time already past shows
    /// as zero.
    /// </summary>
    public string GetRewardCenterTime(TimeSpan time)
    {
        if (time < TimeSpan.Zero)
            time = TimeSpan.Zero;
        return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    /// <summary>
    /// The server's clock: the time it last sent, moved on by the time played since. The device's
    /// clock until the server has sent one.
    /// </summary>
    public DateTime GetServerTime()
    {
        if (m_serverTicks == 0)
            return DateTime.UtcNow;
        return new DateTime(m_serverTicks).AddSeconds(Time.time - m_serverTimeReceivedAt);
    }

    /// <summary>
    /// The challenge saga data saved on the device, or null when none was saved.
    /// </summary>
    public JSONSaga GetSagaDataInLocal()
    {
        string json = PlayerPrefs.GetString(SAGA_DATA_KEY, string.Empty);
        if (string.IsNullOrEmpty(json))
            return null;
        return System.Text.Json.JsonSerializer.Deserialize<JSONSaga>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>
    /// The time left as the labels show it: "2d 03:04:05", or "03:04:05" under a day; a time
    /// already past shows as zero.
    /// </summary>
    public string GetEndinTime(TimeSpan time)
    {
        if (time < TimeSpan.Zero)
            time = TimeSpan.Zero;
        string clock = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        return time.Days > 0 ? time.Days + "d " + clock : clock;
    }
}
