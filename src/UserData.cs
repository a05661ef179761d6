/*
 * Holds one player's record with play histories, single histories and items. GetEmptyData gives
 * non-null parts, and Clear drops them all.
 */
using System.Collections.Generic;

public class UserData
{
    public Player playerData;
    public List<PlayHistory> Histories;
    public List<SingleHistory> SingleHistories;
    public List<GameItem> Items;

    public static UserData GetEmptyData()
    {
        UserData ret = new UserData()
        {
            playerData = new Player(),
            Histories = new List<PlayHistory>(),
            SingleHistories = new List<SingleHistory>(),
            Items = new List<GameItem>()
        };

        return ret;
    }

    public void Clear()
    {
        playerData = null;
        Histories = null;
        SingleHistories = null;
        // Items alone is emptied before release, so any other holder of the same list sees it
        // empty too.
        if (Items != null){
            Items.Clear();
            Items = null;
        }
    }

    /// <summary>
    /// Valid only while playerData is set; after Clear it is null and reading ID fails.
    /// </summary>
    public long ID
    {
        get { return playerData.SessionID; }
    }
}
