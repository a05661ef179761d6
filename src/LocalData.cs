using UnityEngine;

/// <summary>
/// Data the device keeps for the game (PlayerPrefs), by type.
/// </summary>
public class LocalData : Singleton<LocalData>
{
    public enum DataType
    {
        New_Equipment,
    }

    /// <summary>
    /// The saved string, or empty when nothing was saved.
    /// </summary>
    public string LoadString(DataType type)
    {
        return PlayerPrefs.GetString(type.ToString(), string.Empty);
    }

    public void SaveString(DataType type, string value)
    {
        PlayerPrefs.SetString(type.ToString(), value);
    }
}
