using System;
using System.Collections.Generic;
using TableHeader;

/// <summary>
/// The game's tables by type: each TableType names its row class TableHeader_&lt;TableType&gt;.
/// </summary>
public class TableManager : Singleton<TableManager>
{
    public enum TableType
    {
        CommonConfig,
        SettingLocalPush,
        RewardCenterKey,
        RewardCenter_New,
        Roulette,
        RoulettePannel,
        Reward,
        ItemBase,
        Store_New3,
        HotdealEventSchedule,
        Hotdeal_New3,
        ProgressiveVideoAds,
    }

    static Type RowType(TableType type)
    {
        return Type.GetType("TableHeader.TableHeader_" + type);
    }

    /// <summary>
    /// Loads every table from the game's resources.
    /// </summary>
    public void LoadTables()
    {
        foreach (TableType type in Enum.GetValues(typeof(TableType)))
            Singleton<TableDataManager>.Instance.Load(type.ToString(), RowType(type));
    }

    /// <summary>
    /// The row of the given key, or null when the table has none.
    /// </summary>
    public static T GetData<T>(TableType type, int key) where T : class
    {
        return Singleton<TableDataManager>.Instance.Get<int, T>(key);
    }

    public static T GetData<T>(TableType type, string key) where T : class
    {
        return Singleton<TableDataManager>.Instance.Get<string, T>(key);
    }

    /// <summary>
    /// An in-app row's price as the store formats it for the user (e.g. "$0.99").
    /// </summary>
    public static string GetIAPValue(TableHeader_Store_New3 row)
    {
        return InAppManager.Instance.GetStoreProductFormatedPrice(row.ProductID);
    }

    /// <summary>
    /// The item an in-app product gives (its store row's item), or 0 for an unknown product.
    /// </summary>
    public int GetInAppItemID(string productId)
    {
        foreach (KeyValuePair<int, TableHeader_Store_New3> row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Store_New3>())
        {
            if (row.Value.ProductID == productId)
                return row.Value.ItemTableID;
        }
        return 0;
    }

    public TableHeader_ItemBase GetItemData(int id)
    {
        return GetData<TableHeader_ItemBase>(TableType.ItemBase, id);
    }
}
