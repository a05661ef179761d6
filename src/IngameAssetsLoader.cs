using System;
using System.Collections;
using TableHeader;
using UnityEngine;

/// <summary>
/// Fetches a field's in-game assets before its first match. The device keeps the fields fetched
/// (PlayerPrefs); the asset server is not here, so a fetch takes FETCH_SECONDS of play time,
/// reporting its progress a tenth at a time. One fetch runs at a time.
/// </summary>
public class IngameAssetsLoader
{
    const string FETCHED_KEY = "IngameAssetsFields";
    const float FETCH_SECONDS = 2f;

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
        Debug.Log("IngameAssetsLoader: fetching field " + fieldID);
        for (int step = 1; step <= 10; step++)
        {
            yield return new WaitForSeconds(FETCH_SECONDS / 10f);
            if (m_key != key)
                yield break;
            progress(step / 10f);
        }
        PlayerPrefs.SetString(FETCHED_KEY, PlayerPrefs.GetString(FETCHED_KEY) + "," + fieldID);
        Debug.Log("IngameAssetsLoader: field " + fieldID + " fetched");
        m_key = 0;
        end();
    }
}
