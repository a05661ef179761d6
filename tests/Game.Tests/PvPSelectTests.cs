/*
 * Drives the PvP stage-selection popup end to end against a local game server, checking which
 * stages it lists and centres and what each tap or server push leads to. Open clears the stage
 * choices in GlobalData, writes the fetched-field list to PlayerPrefs, serves the given account
 * JSON and then calls Reopen, which shows the panel and runs the world until idle. Most helpers
 * then read the panel's private fields by name through Get. m_panel and m_server are static and
 * replaced by every Open, so each test ends with Close, which pops every panel and lifts the
 * manual touch block before the next test opens. WithConfig patches one CommonConfig row for the
 * length of a callback.
 */
using System.Collections.Generic;
using System.Linq;
using TableHeader;
using UnityEngine;
using Xunit;

public class PvPSelectTests
{
    /// <summary>
    /// The panel every field-reading helper inspects; it is only valid after Open or Reopen has set
    /// it.
    /// </summary>
    static PanelPvPSelect m_panel;
    /// <summary>
    /// Server started by the last Open; Notify pushes events through it.
    /// </summary>
    static GameServer.GameServer m_server;

    // Classic lists 1, 2, 101, 3, 4, 102 (103 is off by its exposure rule); fields: stage 3 -> 2, stage 4 -> 3.
    static PanelPvPSelect Open(string account, CommonDefines.GameMode mode = CommonDefines.GameMode.PvP_Match, bool fetched = true)
    {
        // Closing first keeps a panel left over from an earlier step from sitting above the new
        // one and being read by Top.
        Close();
        GlobalData data = Singleton<GlobalData>.Instance;
        // Zeroing the last-played and free stage ids makes centring fall back to the default rule.
        // The tutorial test sets selected_pvp_id after Open to check the last-played rule.
        data.pre_level = data.selected_pvp_id = data.selected_free_stage_id = 0;
        data.game_mode = mode;
        // The comma list marks fields 1 to 4 as already fetched. An empty string marks none, so a
        // stage that needs a field shows the download gauge instead of starting.
        PlayerPrefs.SetString("IngameAssetsFields", fetched ? ",1,2,3,4" : "");
        // The account fragment is spliced in after nickname, so it must be comma-separated JSON
        // members with no leading or trailing comma.
        m_server = World.Serve("{ \"sessionId\": 91, \"nickname\": \"Ann\", " + account + " }");
        return Reopen();
    }

    static PanelPvPSelect Reopen()
    {
        // m_panel is reassigned on each Reopen, so the helpers read the panel that is now shown.
        m_panel = Singleton<PopupUI>.Instance.GetPanel<PanelPvPSelect>("PanelPvPSelect");
        UIPopupPanelManager.PlayPopup(m_panel);
        // Running until idle lets the open's requests and handlers finish before any test reads
        // the list or the centre.
        World.RunUntilIdle();
        return m_panel;
    }

    /// <summary>The server pushes the event; the push arrives on the network's own time.</summary>
    static void Notify(string message)
    {
        m_server.Notify(message);
        // Polls up to 500 times at 2 ms each, about one second, until a message is pending. If
        // none comes, the loop just ends and the run below has nothing new to apply.
        for (int i = 0; i < 500 && !Singleton<GameObjectNetworkFrame>.Instance.HasPending; i++) System.Threading.Thread.Sleep(2);
        World.RunUntilIdle();
    }

    static void Close()
    {
        while (Top != null) Top.Out();
        // Lifts any manual touch block a test left on, so it does not carry over into the next
        // test.
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
    }

    static UIPopupPanel Top { get { return UIPopupPanelManager.TopPanel; } }
    static GameObject Obj(string field) { return (GameObject)m_panel.Get(field); }
    static string Text(string field) { return ((UILabel)m_panel.Get(field)).text; }
    /// <summary>
    /// Calls the click delegate directly and then runs until idle, so a tap's effects are visible
    /// when Tap returns. Anything driven by time still needs EngineLoop.Wait.
    /// </summary>
    static void Tap(GameObject go) { go.GetComponent<UIEventListener>().onClick(go); World.RunUntilIdle(); }
    static void Tap(string field) { Tap(Obj(field)); }
    /// <summary>
    /// Stage IDs in the panel's list order, which is the left-to-right order of the arrows.
    /// </summary>
    static int[] Listed() { return ((List<PanelPvPSelect.StageData>)m_panel.Get("m_listData")).Select(d => d.ID).ToArray(); }
    static GameObject Centre { get { return ((CustomUIWrapContent)m_panel.Get("wrapContent")).GetCenterItem(); } }
    static int CentredID { get { return Centre.GetComponent<UIObjectPvPStageItem>().GetID(); } }
    /// <summary>
    /// First throws when no child item carries the ID.
    /// </summary>
    static GameObject Item(int id) { return m_panel.GetComponentsInChildren<UIObjectPvPStageItem>().First(i => i.GetID() == id).gameObject; }
    static GameObject Child(GameObject go, string name) { return go.transform.Find(name).gameObject; }
    static CommonDefines.Phase Phase { get { return (CommonDefines.Phase)VolatileMonoSingleton<PhaseManager>.Instance_noneCreate.Get("m_phase"); } }
    static void SetPhase(CommonDefines.Phase phase) { VolatileMonoSingleton<PhaseManager>.Instance_noneCreate.ChangePhase(phase); }
    /// <summary>
    /// Collider of the level-constraint script. Tests expect it active at level 1 and inactive at
    /// level 7.
    /// </summary>
    static GameObject Block { get { return ((UIPanel)m_panel.Get("scriptConstraintLevel").Get("uiCollider")).gameObject; } }
    /// <summary>
    /// Finds a spawned bar prefab by path; for example, ItemBarBottom resolves to
    /// "ItemBarBottomTarget/ItemBarBottom(Clone)".
    /// </summary>
    static T Bar<T>(string name) where T : Component { return m_panel.transform.Find(name + "Target/" + name + "(Clone)").GetComponent<T>(); }

    static void WithConfig(string key, string value, System.Action test)
    {
        World.Boot();
        var row = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, key);
        string old = row.Value1;
        row.Value1 = value;
        // The row is patched in place, so every reader of the key sees the new value until the
        // finally restores it. The finally's Close also clears popups left by a failed assertion.
        try { test(); } finally { row.Value1 = old; Close(); }
    }

    /// <summary>
    /// Account fragment for a player who has paid and already received the first-purchase reward.
    /// </summary>
    const string Bought = "\"purchaseAmount\": 0.99, \"firstPurchaseRewardReceived\": true";
    /// <summary>
    /// A single league ranking ending in 1 day 2 hours with one scored user. The reset countdown
    /// and the ranking list are both drawn from it.
    /// </summary>
    const string League = "\"rankings\": [ { \"type\": \"WinningChipsMyLeague\", \"period\": 2, \"endsIn\": \"1.02:00:00\", \"users\": [ { \"sessionId\": 5, \"nickname\": \"Bo\", \"score\": 700 } ] } ]";

    [Fact]
    public void ListsEachModesStagesSortedCentresTheDearestPayableAndStepsWithArrowsHiddenAtTheEnds()
    {
        Open("\"level\": 7, \"chips\": 12000, " + Bought + ", " + League);
        Assert.Equal(new[] { 1, 2, 101, 3, 4, 102 }, Listed());
        // With 12000 chips, stage 4 is centred: the dearest stage the player can pay for. 102 sits
        // to its right, so one right tap reaches the last stage.
        Assert.Equal(4, CentredID);
        Assert.Equal("Castle Wall", ((UILabel)Centre.GetComponent<UIObjectPvPStageItem>().Get("labelName")).text);
        Assert.True(Obj("btnLeft").activeSelf && Obj("btnRight").activeSelf);
        Assert.True(Obj("objRootInNormal").activeSelf);
        // "1.02:00:00" is 26 hours. Starting with "1d 01:59:5" means between 1 and 10 seconds
        // elapsed since the account was served.
        Assert.StartsWith("1d 01:59:5", Text("labelRankingResetTime"));
        Assert.True(Obj("objFreeChip").activeSelf);
        Tap("btnRight");
        Assert.Equal(102, CentredID);
        Assert.False(Obj("btnRight").activeSelf);
        // Starting from 102 at index 5, five left taps pass 4, 3, 101 and 2 to reach stage 1 at
        // index 0, where the left arrow hides.
        for (int i = 0; i < 5; i++) Tap("btnLeft");
        Assert.Equal(1, CentredID);
        Assert.False(Obj("btnLeft").activeSelf);
        Assert.True(Obj("btnRight").activeSelf);
        // A side stage tapped comes to the centre.
        Tap(Item(2));
        Assert.Equal(2, CentredID);
        Close();

        // The other modes follow the same rule: the last stage listed that 12000 chips can pay for
        // is centred.
        Open("\"level\": 7, \"chips\": 12000", CommonDefines.GameMode.PvP_ShootingRace);
        Assert.Equal(new[] { 5, 104, 6 }, Listed());
        Assert.Equal(6, CentredID);
        Close();
        Open("\"level\": 7, \"chips\": 12000", CommonDefines.GameMode.PvP_Bingo);
        Assert.Equal(new[] { 201, 202, 203 }, Listed());
        Assert.Equal(203, CentredID);
        Close();
    }

    [Fact]
    public void CentresTheTutorialStageElseTheLastPlayedOne()
    {
        // At level 1 the tutorial stage 1 is centred and the constraint block shows.
        Open("\"level\": 1, \"chips\": 12000");
        Assert.Equal(1, CentredID);
        Assert.True(Block.activeSelf);
        m_panel.Out();
        // A last-played id does not override the tutorial stage while the account is still level
        // 1.
        Singleton<GlobalData>.Instance.selected_pvp_id = 101;
        Reopen();
        Assert.Equal(1, CentredID);
        Close();
        Open("\"level\": 7, \"chips\": 12000");
        // At level 7 the last-played stage is centred on reopen, and the block is gone.
        Singleton<GlobalData>.Instance.selected_pvp_id = 3;
        m_panel.Out();
        Reopen();
        Assert.Equal(3, CentredID);
        Assert.False(Block.activeSelf);
        Close();
    }

    [Fact]
    public void PlayingThePaidCentredStageStoresFeesAndRewardAndGoesToMatching()
    {
        Open("\"level\": 7, \"chips\": 12000");
        // Phase is forced to MainMenu so the switch to PvPMatcting can be observed.
        SetPhase(CommonDefines.Phase.MainMenu);
        // From the centred 4, two left taps go to 3 and then 101.
        Tap("btnLeft");
        Tap("btnLeft");
        Assert.Equal(101, CentredID);
        Tap(Centre);
        GlobalData data = Singleton<GlobalData>.Instance;
        Assert.Equal(CommonDefines.Phase.PvPMatcting, Phase);
        // Fees, reward and both stage ids are stored in GlobalData before matching starts.
        Assert.Equal(new[] { 400, 100, 800, 101, 101 }, new[] { data.entry_fee, data.rent_fee, data.reward_chip, data.selected_pvp_id, data.curStageID });
        Close();
    }

    [Fact]
    public void ShortOfChipsEachModeOpensItsEntranceEventOrTheChipShop()
    {
        foreach (var mode in new[] { CommonDefines.GameMode.PvP_Match, CommonDefines.GameMode.PvP_ShootingRace, CommonDefines.GameMode.PvP_Bingo })
        {
            // Ten chips pay for no stage in any mode.
            Open("\"level\": 7, \"chips\": 10", mode);
            SetPhase(CommonDefines.Phase.MainMenu);
            // Rush's entrance deal is offered on entering, too.
            Assert.Equal(mode == CommonDefines.GameMode.PvP_ShootingRace, Top is PanelPopupShop);
            if (Top is PanelPopupShop) Top.Out();
            Tap(Centre);
            Assert.IsType<PanelPopupShop>(Top);
            // Rush opens the shop on its offers category; the other modes open it on plain chips.
            Assert.Equal(mode == CommonDefines.GameMode.PvP_ShootingRace ? "Special Offers" : "Chips", ((UILabel)Top.Get("labelCategory")).text);
            // No match starts while chips are short.
            Assert.Equal(CommonDefines.Phase.MainMenu, Phase);
            Close();
        }
    }

    [Fact]
    public void AStageWhoseFieldMustBeFetchedStartsWhenFetchedOnlyIfStillCentredAndWarnsOtherTaps()
    {
        // No field is marked fetched, so centred stage 4 needs a download before it can start.
        Open("\"level\": 7, \"chips\": 12000", fetched: false);
        SetPhase(CommonDefines.Phase.MainMenu);
        GameObject gauge = Child(Centre, "objGauge");
        Tap(Centre);
        UILabel rate = Child(gauge, "labelGauge").GetComponent<UILabel>();
        // The gauge text has the form "NN%".
        int Percent() { return int.Parse(rate.text.TrimEnd('%')); }
        // The gauge starts near 0% and reaches 30 to 70% after one second. Matching starts only
        // once the gauge hides, within 2.5 s.
        Assert.InRange(Percent(), 0, 10);
        EngineLoop.Wait(1f);
        Assert.InRange(Percent(), 30, 70);
        Assert.Equal(CommonDefines.Phase.MainMenu, Phase);
        EngineLoop.Wait(1.5f);
        Assert.False(gauge.activeSelf);
        Assert.Equal(CommonDefines.Phase.PvPMatcting, Phase);

        SetPhase(CommonDefines.Phase.MainMenu);
        // Stage 4's field is now fetched, so a left tap moves to 3, whose field is still missing;
        // tapping it starts a second download.
        Tap("btnLeft");
        Assert.Equal(3, CentredID);
        Tap(Centre);
        Assert.True(Child(Centre, "objGauge").activeSelf);
        // Back on 4 while 3 is downloading, a tap shows the other-download warning instead of
        // starting.
        Tap("btnRight");
        Tap(Centre);
        GameObject warning = Child(Centre, "objOtherLoading");
        Assert.True(warning.activeSelf);
        // Stage 3's download has ended by now, but it is no longer centred, so nothing starts and
        // the warning clears.
        EngineLoop.Wait(2.6f);
        Assert.False(warning.activeSelf);
        Assert.Equal(CommonDefines.Phase.MainMenu, Phase);
        Close();
    }

    [Fact]
    public void TheButtonsOpenTheRankingNewVersionRewardCentreFirstPurchaseAndMainMenu()
    {
        Open("\"level\": 7, \"chips\": 12000, " + Bought + ", " + League);
        Tap("btnRanking");
        Assert.IsType<PanelPopupRankingChip>(Top);
        Assert.Equal("1. Bo 700", ((UILabel)Top.Get("labelList")).text);
        Top.Out();
        // With the required version raised to 9.0, the ranking button shows an update message
        // instead of the ranking.
        WithConfig("RankAvailableVersion", "9.0", () =>
        {
            Tap("btnRanking");
            Assert.Equal("Update the game to take part in the league ranking.", ((UILabel)Top.Get("labelMessage")).text);
        });

        // The finally in WithConfig closed everything, so the panel is shown again.
        Reopen();
        Tap("btnFreeChip");
        Assert.Equal("PanelPopupRewardCenter2", Top.name);
        Top.Out();
        // Setting TapjoyBtnExposure to 1 switches the free-chip button to the offerwall variant of
        // the reward centre.
        WithConfig("TapjoyBtnExposure", "1", () => { Tap("btnFreeChip"); Assert.Equal("PanelPopupRewardCenterOfferwall2", Top.name); });

        // An account without a purchase. The free-chip button in the purchase-reward root opens
        // the offerwall variant even with TapjoyBtnExposure restored.
        Open("\"level\": 7, \"chips\": 12000");
        Tap("btnFreeChipInPurchaseReward");
        Assert.Equal("PanelPopupRewardCenterOfferwall2", Top.name);
        Top.Out();
        Tap("btnPurchaseReward");
        Assert.IsType<PanelPopupFirstPurchase>(Top);
        // The shop button shows because this account has never paid.
        Assert.True(((GameObject)Top.Get("btnShop")).activeSelf);
        Top.Out();

        // Any phase other than MainMenu lets the main-menu button's effect be seen.
        SetPhase(CommonDefines.Phase.PvPMatcting);
        Tap(Child(Bar<UIObjectMenu>("ItemBarBottom").gameObject, "btnMainMenu"));
        Assert.Equal(CommonDefines.Phase.MainMenu, Phase);
        Close();
    }

    [Fact]
    public void AfterALevelUpTheUnlockOrThePlainLevelUpPopupShowsOnce()
    {
        Open("\"level\": 7, \"chips\": 12000");
        // The level-up arrives while the panel is closed; its popup waits until the panel opens
        // again.
        m_panel.Out();
        Notify("levelup");
        Reopen();
        // Level 7 to 8 unlocks an item, so the unlock popup appears. The next reopen shows
        // nothing, which proves it shows only once.
        Assert.IsType<PanelPopupLevelupUnlock>(Top);
        Assert.Equal("Level up: 7 to 8", ((UILabel)Top.Get("labelLevel")).text);
        Assert.Equal("Hunter's Bow", ((UILabel)Top.Get("labelItems")).text);
        Top.Out();
        m_panel.Out();
        Reopen();
        Assert.Same(m_panel, Top);
        m_panel.Out();
        Notify("levelup");
        Reopen();
        // Level 8 to 9 unlocks nothing, so the plain level-up popup appears.
        Assert.IsType<PanelPopupLevelup>(Top);
        Assert.Equal("Level up: 8 to 9", ((UILabel)Top.Get("labelLevel")).text);
        Close();
    }

    [Fact]
    public void HandlersRedrawTheBarConstraintCountdownBadgeAndPurchaseRoot()
    {
        Open("\"level\": 1, \"chips\": 12000, " + League);
        GameObject block = Block;
        Assert.True(block.activeSelf);
        // The level-up handler hides the constraint block live, without a reopen.
        Notify("levelup");
        Assert.False(block.activeSelf);
        Assert.Equal("12,000", ((UILabel)Bar<UIObjectProfile>("ItemBarMain").Get("labelChip")).text);

        ((UILabel)m_panel.Get("labelRankingResetTimeInPurchase")).text = "";
        Singleton<RankingManager>.Instance.SetRankProperty(true);
        World.RunUntilIdle();
        Assert.StartsWith("1d 01:59:5", Text("labelRankingResetTimeInPurchase"));

        GameObject badge = Child(Bar<UIObjectMenu>("ItemBarBottom").gameObject, "objGiftboxBadge");
        Assert.False(badge.activeSelf);
        Notify("socialgift");
        Assert.True(badge.activeSelf);

        Assert.False(Obj("objPurchaseRewardEffect").activeSelf);
        Notify("firstpurchase");
        Assert.True(Obj("objPurchaseRewardEffect").activeSelf);
        // Receiving the first-purchase reward returns to the panel in its normal root, and chips
        // go from 12000 to 17000.
        Tap("btnPurchaseReward");
        Tap((GameObject)Top.Get("btnReceive"));
        Assert.Same(m_panel, Top);
        Assert.True(Obj("objRootInNormal").activeSelf);
        Assert.Equal(17000, Singleton<UserManager>.Instance.LocalUser.playerData.Chip);
        Close();
    }

    [Fact]
    public void TheFreePlayVideoAsksConsentFirstThenPlaysTheStageFreeAndAFailedOneReleasesTheBlock()
    {
        Open("\"level\": 7, \"chips\": 12000");
        SetPhase(CommonDefines.Phase.MainMenu);
        // Only the centred stage offers it: a side one's download would end off the centre.
        Assert.False(Child(Item(102), "btnVideo").activeSelf);
        Tap("btnRight");
        // privacy_policy was cleared by Open, so the video first asks for targeted-ad consent.
        Tap(Child(Centre, "btnVideo"));
        Assert.IsType<PanelPopupTargetedAd>(Top);
        Tap((GameObject)Top.Get("btnNo"));
        Assert.Equal("Without your consent no targeted ads can be shown.", ((UILabel)Top.Get("labelMessage")).text);
        Top.Out();
        // Cleared again so the second tap asks once more, this time answered Yes.
        Singleton<GlobalData>.Instance.privacy_policy = 0;
        Tap(Child(Centre, "btnVideo"));
        Tap((GameObject)Top.Get("btnYes"));
        World.RunUntilIdle();
        // The video plays, then stage 102 starts for free and the touch block is lifted.
        Assert.Equal(CommonDefines.Phase.PvPMatcting, Phase);
        Assert.Equal(102, Singleton<GlobalData>.Instance.selected_free_stage_id);
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        Close();

        // Consent is already given, so the video plays without asking, and failNextVideo makes it
        // fail.
        Open("\"level\": 7, \"chips\": 12000, \"privacyPolicy\": 2");
        SetPhase(CommonDefines.Phase.MainMenu);
        Tap("btnRight");
        MonoSingleton<SoundManager>.Instance.PlayBGM(AttachedSoundData.BGM_LOBBY, 1);
        FyberPlugin.RewardedVideo.failNextVideo = true;
        // Invoked without Tap's idle run, so the state between the click and the result can be
        // checked: the block is on and the music is muted.
        Child(Centre, "btnVideo").GetComponent<UIEventListener>().onClick(Child(Centre, "btnVideo"));
        Assert.True(Singleton<PopupUI>.Instance.IsTouchDefence);
        Assert.Equal(0f, MonoSingleton<SoundManager>.Instance.GetSourceBGM.volume);
        World.RunUntilIdle();
        Assert.False(Singleton<PopupUI>.Instance.IsTouchDefence);
        // The failure lifts the block, restores the music volume and leaves the phase at MainMenu.
        Assert.Equal(1f, MonoSingleton<SoundManager>.Instance.GetSourceBGM.volume);
        Assert.Equal(CommonDefines.Phase.MainMenu, Phase);
        Close();
    }
}
