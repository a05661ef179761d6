using NetworkCommon;

/// <summary>
/// A popup panel that handles packets: its [ProtocolMethod] handlers are registered with the
/// network frame while it is in.
/// </summary>
public class UINetPopupPanel : UIPopupPanel
{
    MessageListener m_listener;

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        if (m_listener == null)
            m_listener = new MessageListener(this);
        Singleton<GameObjectNetworkFrame>.Instance.AddListener(m_listener);
    }

    protected override void OnOut()
    {
        base.OnOut();
        Singleton<GameObjectNetworkFrame>.Instance.RemoveListener(this);
    }
}
