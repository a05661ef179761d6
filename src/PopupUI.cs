using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the popup panels from their prefabs (Resources UI/&lt;name&gt;) and keeps them, and blocks
/// touches while any kind of touch defence is on.
/// </summary>
public class PopupUI : Singleton<PopupUI>
{
    public enum TOUCH_DEFENCE_TYPE
    {
        MANUAL,
        INAPP,
        PACKET,
    }

    Dictionary<string, UIPopupPanel> m_panels = new Dictionary<string, UIPopupPanel>();
    HashSet<TOUCH_DEFENCE_TYPE> m_touchDefence = new HashSet<TOUCH_DEFENCE_TYPE>();
    GameObject m_root;

    /// <summary>
    /// The panel made from the prefab of that name, made on first use.
    /// </summary>
    public T GetPanel<T>(string name) where T : UIPopupPanel
    {
        UIPopupPanel panel;
        if (m_panels.TryGetValue(name, out panel) && panel != null)
            return (T)panel;
        GameObject prefab = Resources.Load<GameObject>("UI/" + name);
        if (prefab == null)
        {
            Debug.LogError("PopupUI: no prefab UI/" + name);
            return null;
        }
        if (m_root == null)
        {
            m_root = new GameObject("UI Root");
            Object.DontDestroyOnLoad(m_root);
        }
        GameObject go = Object.Instantiate(prefab, m_root.transform);
        go.name = name;
        go.SetActive(false);
        T made = go.GetComponent<T>();
        m_panels[name] = made;
        return made;
    }

    public bool IsTouchDefence
    {
        get { return m_touchDefence.Count > 0; }
    }

    public void PlayTouchDefence(TOUCH_DEFENCE_TYPE type)
    {
        if (m_touchDefence.Add(type))
            Debug.Log("PopupUI: touch defence " + type + " on");
    }

    public void StopTouchDefence(TOUCH_DEFENCE_TYPE type)
    {
        if (m_touchDefence.Remove(type))
            Debug.Log("PopupUI: touch defence " + type + " off");
    }
}
