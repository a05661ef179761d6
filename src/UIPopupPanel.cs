using UnityEngine;

/// <summary>
/// A popup panel: UIPopupPanelManager brings it in (OnIn, active, on top) and takes it out (OnOut,
/// inactive); the panel below the top gets OnFocus when the top goes out, and the escape key goes
/// to the top panel's OnEventEscape, which takes it out unless the panel overrides it.
/// </summary>
public class UIPopupPanel : MonoBehaviour
{
    bool m_isFirstIn = true;

    void Awake()
    {
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnIn(bool isFirstCall)
    {
    }

    protected virtual void OnFocus()
    {
    }

    protected virtual void OnOut()
    {
    }

    protected virtual void OnEventEscape()
    {
        Out();
    }

    public void Out()
    {
        UIPopupPanelManager.Out(this);
    }

    internal void CallIn()
    {
        gameObject.SetActive(true);
        bool isFirstCall = m_isFirstIn;
        m_isFirstIn = false;
        OnIn(isFirstCall);
    }

    internal void CallOut()
    {
        OnOut();
        gameObject.SetActive(false);
    }

    internal void CallFocus()
    {
        OnFocus();
    }

    internal void CallEscape()
    {
        OnEventEscape();
    }
}
