using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads assets by name and calls back the callers that reserved them; a reservation can be
/// cancelled before the load ends.
/// </summary>
public class ResourceManager : MonoSingleton<ResourceManager>
{
    Dictionary<string, List<Delegate>> m_reserved = new Dictionary<string, List<Delegate>>();

    public void LoadScene(string name, delegateSceneLoading callback, bool use_async_load)
    {
        Reserve(name, callback);
        if (!use_async_load)
        {
            SceneManager.LoadScene(name);
            OnSceneLoaded(name);
            return;
        }
        StartCoroutine(LoadSceneAsync(name));
    }

    IEnumerator LoadSceneAsync(string name)
    {
        yield return SceneManager.LoadSceneAsync(name);
        OnSceneLoaded(name);
    }

    void OnSceneLoaded(string name)
    {
        List<Delegate> list;
        if (!m_reserved.TryGetValue(name, out list))
            return;
        m_reserved.Remove(name);
        foreach (Delegate callback in list)
            ((delegateSceneLoading)callback)(name);
    }

    void Reserve(string name, Delegate callback)
    {
        if (callback == null)
            return;
        List<Delegate> list;
        if (!m_reserved.TryGetValue(name, out list))
            m_reserved[name] = list = new List<Delegate>();
        list.Add(callback);
    }

    /// <summary>
    /// Forgets the callback reserved for name, so the load no longer calls it.
    /// </summary>
    public void CancelReserve<TDelegate>(string name, TDelegate callback) where TDelegate : class
    {
        List<Delegate> list;
        if (callback == null || !m_reserved.TryGetValue(name, out list))
            return;
        list.Remove(callback as Delegate);
        if (list.Count == 0)
            m_reserved.Remove(name);
    }
}
