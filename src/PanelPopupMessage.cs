/*
 * The two shorter SetData overloads both forward to the four-argument one, which passes an empty
 * title unless one is given. Every SetData replaces the callback held before, and the short
 * two-argument form clears it.
 */
using System;
using UnityEngine;

/// <summary>
/// A message popup: its OK, or the back key, closes it, then runs the callback given with the
/// message.
/// </summary>
public class PanelPopupMessage : UIPopupPanel
{
    [SerializeField] UILabel labelTitle = null;
    [SerializeField] UILabel labelMessage = null;
    [SerializeField] GameObject btnOK = null;

    Action m_callback;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnOK).onClick = OnClickBtn;
    }

    public void SetData(CommonDefines.MessageType type, string message)
    {
        SetData(type, string.Empty, message);
    }

    public void SetData(CommonDefines.MessageType type, string message, Action callback)
    {
        SetData(type, string.Empty, message, callback);
    }

    public void SetData(CommonDefines.MessageType type, string title, string message, Action callback = null)
    {
        labelTitle.text = title;
        labelMessage.text = message;
        m_callback = callback;
    }

    protected override void OnEventEscape()
    {
        // The back key goes through the same path as the OK button, so both play the sound, close
        // the popup and run the callback.
        OnClickBtn(btnOK);
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        // The callback is taken and cleared before Out and only run afterwards. This way it runs
        // at most once per SetData. If the callback calls SetData on this popup again, its new
        // callback is kept.
        Action callback = m_callback;
        m_callback = null;
        Out();
        if (callback != null)
            callback();
    }
}
