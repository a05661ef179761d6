/*
 * Loads each table from a JSON text asset into a dictionary keyed by the value of its row type's
 * ID property, and stores that dictionary under the row type, so one row type holds one table. Get
 * and GetEnumerable find tables by row type alone; a type never loaded gives null rows and an
 * empty enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// Holds the game's tables, each a JSON array of rows under Resources/Tables/, keyed by the rows'
/// ID.
/// </summary>
public class TableDataManager : Singleton<TableDataManager>
{
    /// <summary>
    /// Enum properties in the rows may be written in the JSON as their names.
    /// </summary>
    static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { Converters = { new JsonStringEnumConverter() } };

    Dictionary<Type, IDictionary> m_tables = new Dictionary<Type, IDictionary>();

    /// <summary>
    /// Reads the table's rows; a table with no file is left empty.
    /// </summary>
    public void Load(string tableName, Type rowType)
    {
        PropertyInfo key = rowType.GetProperty("ID");
        Type dictType = typeof(Dictionary<,>).MakeGenericType(key.PropertyType, rowType);
        IDictionary table = (IDictionary)Activator.CreateInstance(dictType);
        TextAsset asset = Resources.Load<TextAsset>("Tables/" + tableName);
        if (asset != null)
        {
            IList rows = (IList)JsonSerializer.Deserialize(asset.text, typeof(List<>).MakeGenericType(rowType), s_json);
            // Rows that share an ID overwrite each other, so the last one in the file wins.
            foreach (object row in rows)
                table[key.GetValue(row)] = row;
        }
        // Loading a table again replaces the earlier one.
        m_tables[rowType] = table;
    }

    public TRow Get<TKey, TRow>(TKey key) where TRow : class
    {
        IDictionary table;
        if (!m_tables.TryGetValue(typeof(TRow), out table) || !table.Contains(key))
            return null;
        return (TRow)table[key];
    }

    public IEnumerable<KeyValuePair<TKey, TRow>> GetEnumerable<TKey, TRow>()
    {
        IDictionary table;
        if (!m_tables.TryGetValue(typeof(TRow), out table))
            return new Dictionary<TKey, TRow>();
        return (Dictionary<TKey, TRow>)table;
    }
}
