using System;
using NetworkCommon;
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
