using NetworkCommon;

/// <summary>
/// The A/B tests the server put the local player in.
/// </summary>
public class LibraManager : Singleton<LibraManager>
{
    int m_challengeHeartTestGroup;

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.First)]
    void OnMyPlayerData(Pack_MyPlayerData packet)
    {
        m_challengeHeartTestGroup = packet.challengeHeartTestGroup;
    }

    /// <summary>
    /// The challenge-heart test group (0 when the player is in none).
    /// </summary>
    public int GetChallengeHeartTestGroup()
    {
        return m_challengeHeartTestGroup;
    }
}
