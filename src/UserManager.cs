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

    /// <summary>
    /// Whether the local user can buy the store row: an in-app row always (the store charges it),
    /// otherwise while the user has the cash or chips it costs.
    /// </summary>
    public bool IsPurchasable(int storeId)
    {
        TableHeader.TableHeader_Store_New3 row = TableManager.GetData<TableHeader.TableHeader_Store_New3>(TableManager.TableType.Store_New3, storeId);
        if (row == null)
            return false;
        if (StaticUtil.IsIAP(storeId))
            return true;
        return LocalUser.playerData.Cash >= row.Cash && LocalUser.playerData.Chip >= row.Chip;
    }
}
