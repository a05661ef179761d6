using System;
using System.Collections.Generic;
using System.Linq;
using NetworkCommon;
using UnityEngine;
using Xunit;

public class RankingPopupTests
{
    const string Ranked = "{ \"sessionId\": 77, \"nickname\": \"Tell\", \"rankings\": [ { \"type\": \"ArcheryPoint\", \"period\": 3, \"endsIn\": \"1.02:00:00\", \"users\": ["
        + " { \"sessionId\": 1, \"nickname\": \"Ann\", \"score\": 300 }, { \"sessionId\": 77, \"nickname\": \"Tell\", \"score\": 900 }, { \"sessionId\": 2, \"nickname\": \"Bo\", \"score\": 100 } ] },"
        + " { \"type\": \"Challenge\", \"period\": 9, \"endsIn\": \"9.00:00:00\", \"users\": [ { \"sessionId\": 3, \"nickname\": \"Cy\", \"score\": 5 } ] } ] }";

    static PanelPopupRankingPoint Open()
    {
        var panel = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRankingPoint>("PanelPopupRankingPoint");
        UIPopupPanelManager.PlayPopup(panel);
        return panel;
    }

    /// <summary>Serves the account once the records held from an earlier test's account are stale.</summary>
    static void Serve(string account)
    {
        EngineLoop.Wait(61);
        World.Serve(account);
    }

    static GameObject Field(PanelPopupRankingPoint panel, string name) { return (GameObject)panel.Get(name); }

    static string[] Names(PanelPopupRankingPoint panel)
    {
        return panel.GetComponentsInChildren<UIObjectRankChip>().Select(c => ((UILabel)c.Get("labelName")).text).ToArray();
    }

    [Fact]
    public void ShowsTheArcheryPointRanksAndCountsDownToThePeriodsEnd()
    {
        Serve(Ranked);
        PanelPopupRankingPoint panel = Open();
        Assert.True(Field(panel, "objLoading").activeSelf);
        Assert.True(Singleton<GameObjectNetworkFrame>.Instance.HasPending);
        World.RunUntilIdle();
        Assert.False(Field(panel, "objLoading").activeSelf);
        Assert.Equal(new[] { "Tell", "Ann", "Bo" }, Names(panel));
        UIObjectRankChip local = panel.GetComponentsInChildren<UIObjectRankChip>()[0];
        Assert.True(((GameObject)local.Get("objLocal")).activeSelf);
        var endin = (UILabel)panel.Get("labelEndin");
        Assert.StartsWith("1d 01:59:5", endin.text);
        EngineLoop.Wait(10);
        Assert.StartsWith("1d 01:59:4", endin.text);

        Field(panel, "btnInfo").GetComponent<UIEventListener>().onClick(Field(panel, "btnInfo"));
        Assert.True(Field(panel, "objInfo").activeSelf);
        Field(panel, "btnInfoClose").GetComponent<UIEventListener>().onClick(Field(panel, "btnInfoClose"));
        Assert.False(Field(panel, "objInfo").activeSelf);
        Field(panel, "btnClose").GetComponent<UIEventListener>().onClick(Field(panel, "btnClose"));
        Assert.False(panel.gameObject.activeSelf);

        // Opened again while the records are fresh: nothing is asked, the list is drawn at once.
        Open();
        Assert.False(Singleton<GameObjectNetworkFrame>.Instance.HasPending);
        Assert.False(Field(panel, "objLoading").activeSelf);
        Assert.Equal(3, Names(panel).Length);
        UIPopupPanelManager.EventEscape();
        Assert.False(panel.gameObject.activeSelf);

        // Stale records are asked again; the server's Wait_More answer redraws what is held.
        EngineLoop.Wait(61);
        Open();
        Assert.True(Field(panel, "objLoading").activeSelf);
        World.RunUntilIdle();
        Assert.False(Field(panel, "objLoading").activeSelf);
        Assert.Equal(3, Names(panel).Length);
        panel.Out();
    }

    [Fact]
    public void EmptyRankingShowsTheEmptyStateAndOtherTypesAreIgnored()
    {
        Serve("{ \"sessionId\": 78, \"rankings\": [ { \"type\": \"ArcheryPoint\", \"period\": 1, \"endsIn\": \"01:00:00\" },"
            + " { \"type\": \"Challenge\", \"period\": 1, \"endsIn\": \"01:00:00\", \"users\": [ { \"sessionId\": 3, \"nickname\": \"Cy\", \"score\": 5 } ] } ] }");
        PanelPopupRankingPoint panel = Open();
        World.RunUntilIdle();
        Assert.True(Field(panel, "objEmpty").activeSelf);
        Assert.False(Field(panel, "objList").activeSelf);

        Field(panel, "objEmpty").SetActive(false);
        Assert.True(Singleton<RankingManager>.Instance.RequestRankRecord(TableHeader.Enum_RankingType.Challenge));
        World.RunUntilIdle();
        Assert.False(Field(panel, "objEmpty").activeSelf);
        Assert.False(Field(panel, "objList").activeSelf);
        panel.Out();
    }
}

public class PopupRulesTests
{
    public class LoggingPanel : UINetPopupPanel
    {
        public static readonly List<string> log = new List<string>();
        protected override void OnAwake() { base.OnAwake(); log.Add(name + " awake"); }
        public UIPopupPanel playOnIn;
        protected override void OnIn(bool isFirstCall)
        {
            base.OnIn(isFirstCall);
            log.Add(name + (isFirstCall ? " in first" : " in"));
            if (playOnIn != null) { UIPopupPanelManager.PlayPopup(playOnIn, true); log.Add(name + " in done"); }
        }
        protected override void OnFocus() { base.OnFocus(); log.Add(name + " focus"); }
        protected override void OnOut() { base.OnOut(); log.Add(name + " out"); }

        [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.Third)]
        void OnData() { log.Add(name + " data"); }
    }

    static LoggingPanel Make(string name) { return new GameObject(name).AddComponent<LoggingPanel>(); }

    [Fact]
    public void PanelsComeInGoOutFocusAndTakeEscapeWithHandlersOnlyWhileIn()
    {
        World.Serve("{ \"sessionId\": 80 }");
        var log = LoggingPanel.log;
        log.Clear();
        LoggingPanel a = Make("A"), b = Make("B");
        UIPopupPanelManager.PlayPopup(a);
        UIPopupPanelManager.PlayPopup(b);
        Assert.Same(b, UIPopupPanelManager.TopPanel);
        Singleton<GameObjectNetworkFrame>.Instance.RequestMyPlayerData();
        World.RunUntilIdle();
        UIPopupPanelManager.EventEscape();
        Assert.False(b.gameObject.activeSelf);
        Singleton<GameObjectNetworkFrame>.Instance.RequestMyPlayerData();
        World.RunUntilIdle();
        UIPopupPanelManager.PlayPopup(b);
        a.Out();
        Assert.Equal(new[] { "A awake", "B awake", "A in first", "B in first", "A data", "B data", "B out", "A focus", "A data", "B in", "A out" }, log);
        b.Out();
        Assert.Equal("B out", log.Last());
    }

    [Fact]
    public void TopPopupsStayAboveAndWaitingPopupsFollowTheOneComingIn()
    {
        LoggingPanel top = Make("Top"), plain = Make("Plain"), follower = Make("Follower");
        UIPopupPanelManager.PlayTopPopup(top);
        plain.playOnIn = follower;
        LoggingPanel.log.Clear();
        UIPopupPanelManager.PlayPopup(plain);
        Assert.Equal(new[] { "Plain in first", "Plain in done", "Follower in first" }, LoggingPanel.log);
        Assert.Same(top, UIPopupPanelManager.TopPanel);
        top.Out();
        Assert.Same(follower, UIPopupPanelManager.TopPanel);
        follower.Out();
        plain.Out();
    }
}

public class UIPopupPanelAttachTests
{
    class Attach : UIPopupPanelAttach
    {
        public T Script<T>(string name) { return GetAttachedScript<T>(name); }
    }

    [Fact]
    public void AttachesEachPrefabUnderItsTargetOnceByName()
    {
        var holder = new GameObject("holder");
        holder.SetActive(false);
        var bar = new GameObject("ItemBarMain");
        bar.transform.parent = holder.transform;
        bar.AddComponent<UILabel>();
        bar.transform.localPosition = new Vector3(1, 2, 3);
        bar.transform.localScale = new Vector3(2, 2, 2);
        bar.transform.localRotation = Quaternion.Euler(0, 0, 90);
        var twin = new GameObject("ItemBarMain");
        twin.transform.parent = holder.transform;

        var go = new GameObject("panel");
        go.SetActive(false);
        var target = new GameObject("target");
        target.transform.parent = go.transform;
        Type dataType = typeof(UIPopupPanelAttach).GetNestedType("AttachData", System.Reflection.BindingFlags.NonPublic);
        Array data = Array.CreateInstance(dataType, 3);
        data.SetValue(Activator.CreateInstance(dataType, true).Set("transTarget", target.transform).Set("objPrefab", bar), 0);
        data.SetValue(Activator.CreateInstance(dataType, true).Set("transTarget", target.transform).Set("objPrefab", twin), 1);
        data.SetValue(Activator.CreateInstance(dataType, true).Set("transTarget", target.transform), 2);
        Attach panel = go.AddComponent<Attach>().Set("attachedData", data);
        go.SetActive(true);

        Assert.Equal(1, target.transform.childCount);
        Transform attached = target.transform.GetChild(0);
        Assert.Equal((new Vector3(1, 2, 3), new Vector3(2, 2, 2), bar.transform.localRotation), (attached.localPosition, attached.localScale, attached.localRotation));
        Assert.Same(attached.GetComponent<UILabel>(), panel.Script<UILabel>("ItemBarMain"));
        Assert.Null(panel.Script<UILabel>("ItemBarBottom"));
        UnityEngine.Object.Destroy(go);
        UnityEngine.Object.Destroy(holder);
    }
}
