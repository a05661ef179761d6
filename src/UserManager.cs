using NetworkCommon;
using UnityEngine;

/// <summary>
/// Holds the local user's data as the server sent it.
/// </summary>
public class UserManager : Singleton<UserManager>
{
    public UserData LocalUser = UserData.GetEmptyData();
    double m_purchaseAmount;
    int m_giftCount;
    int m_socialGiftCount;

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.First)]
    void OnMyPlayerData(Pack_MyPlayerData packet)
    {
        LocalUser.playerData = packet.player;
        LocalUser.Items = packet.items;
        m_purchaseAmount = packet.purchaseAmount;
        Player p = packet.player;
        Debug.Log("UserManager: local user " + p.SessionID + " \"" + p.NickName + "\" level " + p.Level + ", chips " + p.Chip
            + ", cash " + p.Cash + ", stamina " + p.Stamina + ", items " + packet.items.Count);
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_GIFT_LIST, eMethodSequence.First)]
    void OnGiftList(Pack_Gift packet)
    {
        m_giftCount = packet.list.Count;
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_USER_SOCIAL_GIFT_INFO, eMethodSequence.First)]
    void OnUserSocialGiftInfo(Pack_UserSocialGiftInfo packet)
    {
        m_socialGiftCount = packet.receivedCount;
    }

    /// <summary>
    /// The gifts waiting in the gift box, from the game and from friends.
    /// </summary>
    public int GetGiftCount()
    {
        return m_giftCount + m_socialGiftCount;
    }

    /// <summary>
    /// The total the user has paid in in-app purchases (0 for a user who never bought).
    /// </summary>
    public double GetPurchaseAmount()
    {
        return m_purchaseAmount;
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
