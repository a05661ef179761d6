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
        PvPStageInfo_New3,
        RandomStageData,
        BingoStageData,
        FieldData,
        PvPStageDisplayData,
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

    /// <summary>
    /// A CommonConfig value as T (a bool is written 1 or 0); default(T) when the row is missing.
    /// </summary>
    public T GetConfigValue<T>(string key)
    {
        TableHeader_CommonConfig row = GetData<TableHeader_CommonConfig>(TableType.CommonConfig, key);
        if (row == null)
            return default(T);
        if (typeof(T) == typeof(bool))
            return (T)(object)(row.Value1.Trim() == "1" || row.Value1.Trim().ToLowerInvariant() == "true");
        return (T)Convert.ChangeType(row.Value1, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
    }

    public static bool IsRandomStage(int id)
    {
        return GetData<TableHeader_RandomStageData>(TableType.RandomStageData, id) != null;
    }

    public static bool IsBingoStage(int id)
    {
        return GetData<TableHeader_BingoStageData>(TableType.BingoStageData, id) != null;
    }

    public static string GetRandomStageExposureID(TableHeader_RandomStageData row)
    {
        return row.ExposureRule;
    }

    public static string GetBingoStageExposureID(TableHeader_BingoStageData row)
    {
        return row.ExposureRule;
    }

    /// <summary>
    /// The chips the winner takes: the two players' entry fees (the rent fee is spent).
    /// </summary>
    public static int GetRewardChip(TableHeader_PvPStageInfo_New3 row) { return row.EntryFee * 2; }
    public static int GetRewardChip(TableHeader_RandomStageData row) { return row.EntryFee * 2; }
    public static int GetRewardChip(TableHeader_BingoStageData row) { return row.EntryFee * 2; }

    public static int GetRentFee(TableHeader_PvPStageInfo_New3 row) { return row.RentFee; }
    public static int GetRentFee(TableHeader_RandomStageData row) { return row.RentFee; }
    public static int GetRentFee(TableHeader_BingoStageData row) { return row.RentFee; }

    public static int GetEntryFee(TableHeader_PvPStageInfo_New3 row) { return row.EntryFee; }
    public static int GetEntryFee(TableHeader_RandomStageData row) { return row.EntryFee; }
    public static int GetEntryFee(TableHeader_BingoStageData row) { return row.EntryFee; }
}
