using NetworkCommon;
using UnityEngine;

/// <summary>
/// Holds the local user's data as the server sent it.
/// </summary>
public class UserManager : Singleton<UserManager>
{
    public UserData LocalUser = UserData.GetEmptyData();

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.First)]
    void OnMyPlayerData(Pack_MyPlayerData packet)
    {
        LocalUser.playerData = packet.player;
        LocalUser.Items = packet.items;
        Player p = packet.player;
        Debug.Log("UserManager: local user " + p.SessionID + " \"" + p.NickName + "\" level " + p.Level + ", chips " + p.Chip
            + ", cash " + p.Cash + ", stamina " + p.Stamina + ", items " + packet.items.Count);
    }

    public bool IsLocalPlayer(long sessionID)
    {
        return LocalUser.playerData != null && LocalUser.playerData.SessionID == sessionID;
    }
}
