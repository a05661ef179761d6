using System;
using UnityEngine;

/// <summary>
/// The bottom menu bar: its items by act type (All shows every item), the gift box badge from the
/// gifts the server sent, and the back key, which acts as the main-menu item.
/// </summary>
public class UIObjectMenu : MonoBehaviour
{
    public enum ActType
    {
        MainMenu,
        All,
    }

    [SerializeField] GameObject btnMainMenu = null;
    [SerializeField] GameObject objGiftboxBadge = null;

    Func<ActType, bool> m_onClick;

    void Awake()
    {
        UIEventListener.Get(btnMainMenu).onClick = btn => OnClickMenu(ActType.MainMenu);
    }

    public void SetActType(ActType type)
    {
        btnMainMenu.SetActive(type == ActType.All || type == ActType.MainMenu);
    }

    /// <summary>
    /// The screen's handler of the menu's items (true when it handled the item).
    /// </summary>
    public void SetMenuClickEvent(Func<ActType, bool> onClick)
    {
        m_onClick = onClick;
    }

    public void SetBadge()
    {
        SetGiftboxBadge();
    }

    public void SetGiftboxBadge()
    {
        objGiftboxBadge.SetActive(Singleton<UserManager>.Instance.GetGiftCount() > 0);
    }

    public void SetBackState()
    {
        OnClickMenu(ActType.MainMenu);
    }

    void OnClickMenu(ActType type)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE();
        if (m_onClick != null)
            m_onClick(type);
    }
}
