using System.Collections.Generic;

/// <summary>
/// The open popups, bottom to top. A popup played with PlayTopPopup goes into a higher layer and
/// stays above the ordinary popups played after it.
/// </summary>
public static class UIPopupPanelManager
{
    class Entry
    {
        public UIPopupPanel panel;
        public int layer;
    }

    static readonly List<Entry> s_open = new List<Entry>();
    static readonly Queue<UIPopupPanel> s_waiting = new Queue<UIPopupPanel>();
    static int s_comingIn;

    public static UIPopupPanel TopPanel
    {
        get { return s_open.Count == 0 ? null : s_open[s_open.Count - 1].panel; }
    }

    /// <summary>
    /// Brings the panel in on top. With isWaitCurrent, a popup played while another is coming in
    /// (from its OnIn) waits until that one is in.
    /// </summary>
    public static void PlayPopup(UIPopupPanel panel, bool isWaitCurrent = false)
    {
        if (isWaitCurrent && s_comingIn > 0)
        {
            s_waiting.Enqueue(panel);
            return;
        }
        Play(panel, 0);
    }

    /// <summary>
    /// Brings the panel in above every popup of a lower layer (1 above the ordinary ones).
    /// </summary>
    public static void PlayTopPopup(UIPopupPanel panel, int layer = 1)
    {
        Play(panel, layer);
    }

    static void Play(UIPopupPanel panel, int layer)
    {
        s_open.RemoveAll(e => e.panel == panel);
        int index = s_open.FindLastIndex(e => e.layer <= layer) + 1;
        s_open.Insert(index, new Entry { panel = panel, layer = layer });
        s_comingIn++;
        try
        {
            panel.CallIn();
        }
        finally
        {
            s_comingIn--;
        }
        while (s_comingIn == 0 && s_waiting.Count > 0)
            Play(s_waiting.Dequeue(), 0);
    }

    public static void Out(UIPopupPanel panel)
    {
        int index = s_open.FindIndex(e => e.panel == panel);
        if (index < 0)
            return;
        s_open.RemoveAt(index);
        panel.CallOut();
        if (index == s_open.Count && TopPanel != null)
            TopPanel.CallFocus();
    }

    /// <summary>
    /// The escape (back) key: goes to the top panel.
    /// </summary>
    public static void EventEscape()
    {
        if (TopPanel != null)
            TopPanel.CallEscape();
    }
}
