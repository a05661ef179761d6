using System;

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
        Store_New3,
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
}
