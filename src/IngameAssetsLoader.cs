using System;
using System.Collections;
using System.Text.Json;
using TableHeader;
using UnityEngine;

/// <summary>
/// Fetches a field's in-game assets from the asset server (the settings' AssetServerURL) before
/// its first match, reporting the download's progress each frame. The device keeps the fields
/// fetched (PlayerPrefs). One fetch runs at a time.
/// </summary>
public class IngameAssetsLoader
{
    const string FETCHED_KEY = "IngameAssetsFields";

    int m_key;

    /// <summary>
    /// True when the field's assets must be fetched first: the fetch starts under the key and
    /// reports to progress, then to end once the assets are kept.
    /// </summary>
    public bool CheckExistPreDownloadData(int key, TableHeader_FieldData field, Action<float> progress, Action end)
    {
        if (field == null || IsFetched(field.ID))
            return false;
        m_key = key;
        MonoSingleton<ResourceManager>.Instance.StartCoroutine(Fetch(key, field.ID, progress, end));
        return true;
    }

    /// <summary>
    /// Stops the fetch under way; its callbacks are not called again.
    /// </summary>
    public void Clear()
    {
        m_key = 0;
    }

    static bool IsFetched(int fieldID)
    {
        return Array.IndexOf(PlayerPrefs.GetString(FETCHED_KEY).Split(','), fieldID.ToString()) >= 0;
    }

    IEnumerator Fetch(int key, int fieldID, Action<float> progress, Action end)
    {
        string url = JsonDocument.Parse(Resources.Load<TextAsset>("Settings").text).RootElement.GetProperty("AssetServerURL").GetString();
        WWW download = new WWW(url + "field" + fieldID);
        while (!download.isDone)
        {
            yield return null;
            if (m_key != key)
                yield break;
            progress(download.progress);
        }
        PlayerPrefs.SetString(FETCHED_KEY, PlayerPrefs.GetString(FETCHED_KEY) + "," + fieldID);
        Debug.Log("IngameAssetsLoader: field " + fieldID + " fetched");
        m_key = 0;
        end();
    }
}
