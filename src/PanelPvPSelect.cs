/*
 * Runs the PvP stage selection screen. It builds a sorted list of stages for the current game mode
 * from the stage tables and feeds it to a recycling scroll view, whose pooled child views are
 * rebound through OnUpdateItem. A tap on the selected view goes to ExecutePlayGame, which may
 * first wait for a field asset download reported through OnProgress and OnLoadingEnd. PlayGame
 * then checks the chip balance and writes the fees and stage into GlobalData before switching to
 * matchmaking. A coroutine started by LoadData and stopped by Clear refreshes the ranking
 * countdown and the free chip marker twice a second, while the ProtocolMethod handlers refresh the
 * profile bar, badges, ranking end time and first purchase layout when server packets arrive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetworkCommon;
using TableHeader;
using I2.Loc;
using Facebook.Unity;
public class PanelPvPSelect : UIPopupPanelAttach
{
    /// <summary>
    /// One selectable stage. Only one of the three table references is set, depending on which
    /// GetEmpty overload built it. showOrder merges the three tables into one sort key, and
    /// totalFee is the chip cost that GetStartIndex compares with the balance.
    /// </summary>
    public class StageData
    {
        public int ID;
        public int showOrder;
        public int totalFee;

        public TableHeader_PvPStageInfo_New3 tablePvPStageInfo;
        public TableHeader_RandomStageData tableRandomStageData;
        public TableHeader_BingoStageData tableBingoStageData;

        /// <summary>
        /// Fixed PvP stages sort by ID times ten, so stage ID 3 gets showOrder 30.
        /// </summary>
        public static StageData GetEmpty(TableHeader_PvPStageInfo_New3 data)
        {
            return new StageData()
            {
                ID = data.ID,
                showOrder = data.ID * 10,
                totalFee = (data.RentFee + data.EntryFee),
                tablePvPStageInfo = data
            };
        }

        /// <summary>
        /// Random stages sort by DisplayOrder times ten plus one. DisplayOrder 3 gives 31, which
        /// places the stage right after fixed stage ID 3 (30) and before ID 4 (40).
        /// </summary>
        public static StageData GetEmpty(TableHeader_RandomStageData data)
        {
            return new StageData()
            {
                ID = data.ID,
                showOrder = data.DisplayOrder * 10 + 1,
                totalFee = (data.RentFee + data.EntryFee),
                tableRandomStageData = data
            };
        }

        /// <summary>
        /// Bingo stages use the same key as random stages. In Bingo mode the list holds nothing
        /// else, so only their relative DisplayOrder matters.
        /// </summary>
        public static StageData GetEmpty(TableHeader_BingoStageData data)
        {
            return new StageData()
            {
                ID = data.ID,
                showOrder = data.DisplayOrder * 10 + 1,
                totalFee = (data.RentFee + data.EntryFee),
                tableBingoStageData = data
            };
        }
    }

    /// <summary>
    /// Two alternate layouts. CheckUpMenuState keeps exactly one of them active, and each has its
    /// own ranking and free chip buttons wired to OnClickBtn.
    /// </summary>
    [SerializeField]
    GameObject objRootInNormal;
    [SerializeField]
    GameObject objRootInPurchaseReward;

    /// <summary>
    /// Calls OnUpdateItem with a pooled child and an unbounded real index whenever that child is
    /// placed at a new position. scriptCenter snaps a child to the middle of the view.
    /// </summary>
    [SerializeField]
    CustomUIWrapContent wrapContent;
    [SerializeField]
    UICenterOnChild scriptCenter;

    [SerializeField]
    GameObject btnLeft;
    [SerializeField]
    GameObject btnRight;
    [SerializeField]
    GameObject btnPurchaseReward;
    [SerializeField]
    GameObject objPurchaseRewardEffect;
    [SerializeField]
    GameObject objPurchaseRewardNormal;
    [SerializeField]
    GameObject objPurchaseRewardActive;
    [SerializeField]
    GameObject btnRanking;
    [SerializeField]
    GameObject btnRankingInPurchaseReward;
    /// <summary>
    /// Countdown labels to the league ranking reset. Only the label in the active layout is
    /// written, chosen by m_is_infirstpurchase.
    /// </summary>
    [SerializeField]
    UILabel labelRankingResetTime;
    [SerializeField]
    UILabel labelRankingResetTimeInPurchase;

    [SerializeField]
    GameObject btnFreeChip;
    [SerializeField]
    GameObject btnFreeChipInPurchaseReward;
    [SerializeField]
    GameObject objFreeChip;

    [SerializeField]
    UIObjectConstraintCtrler scriptConstraintLevel;

    /// <summary>
    /// Pooled item views collected from wrapContent's children at awake. OnClickBtn and
    /// SetItemCenter read their GameObject names as list indexes.
    /// </summary>
    List<Transform> m_listItems = new List<Transform>();
    /// <summary>
    /// Stage data for the current mode, sorted by showOrder. OnUpdateItem reduces each real index
    /// to a position in this list.
    /// </summary>
    List<StageData> m_listData = new List<StageData>();
    /// <summary>
    /// Ranking end time copied from the rank property. A default DateTime means no end time is
    /// known, and EndinTimer then skips the label.
    /// </summary>
    System.DateTime m_date;
    /// <summary>
    /// ID of the stage last reported as centered through OnCheckBtnState, or 0 for none.
    /// OnLoadingEnd starts a game only if this still equals the downloaded stage.
    /// </summary>
    int m_prevSelectedID;

    IngameAssetsLoader m_loader = new IngameAssetsLoader();
    /// <summary>
    /// Stage whose field assets are downloading, or 0 when no download is running. While it is
    /// non-zero, ExecutePlayGame refuses new starts.
    /// </summary>
    int m_nAssetDownloadingStage = 0;
    /// <summary>
    /// Gauge on the pooled view that currently shows the downloading stage. It is null while that
    /// stage is outside the pool.
    /// </summary>
    UIObjectAssetLoadingStatus m_scriptStatus;

    bool m_is_infirstpurchase = false;

    /// <summary>
    /// Wiring done once per panel. Every button shares OnClickBtn, which tells them apart by
    /// reference.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        UIEventListener.Get(btnLeft).onClick = OnClickBtn;
        UIEventListener.Get(btnRight).onClick = OnClickBtn;
        UIEventListener.Get(btnRanking).onClick = OnClickBtn; 
        UIEventListener.Get(btnRankingInPurchaseReward).onClick = OnClickBtn;
        UIEventListener.Get(btnFreeChip).onClick = OnClickBtn;
        UIEventListener.Get(btnFreeChipInPurchaseReward).onClick = OnClickBtn;
        UIEventListener.Get(btnPurchaseReward).onClick = OnClickBtn;

        // Each child of the wrap content is a reusable item view. It is cached and given
        // OnClickItem once, because views are rebound to different stages instead of being created
        // per stage.
        wrapContent.onInitializeItem = OnUpdateItem;
        Transform item = wrapContent.transform;
        for (int i = 0, imax = item.childCount; i < imax; i++)
        {
            Transform t = item.GetChild(i);
            m_listItems.Add(t);
            UIEventListener.Get(t.gameObject).onClick = OnClickItem;
        }

        // The level constraint is switched on from the tutorial manager's flag. OnIn and
        // OnLocalPlayerData later pass it the player level.
        scriptConstraintLevel.Activate(Singleton<TutorialManager>.Instance.IsInitTutorialLevel);

        // When no new-equipment record is stored locally, GlobalData seeds one.
        if (string.IsNullOrEmpty(Singleton<LocalData>.Instance.LoadString(LocalData.DataType.New_Equipment)))
        {
            Singleton<GlobalData>.Instance.SetNewItemData();
        }

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetVisualSet(UIObjectProfile.VisualSet.DefaultSet);
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetActType(UIObjectMenu.ActType.All);
        Singleton<RankingManager>.Instance.SetRankProperty(false);
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        Singleton<GameObjectNetworkFrame>.Instance.RequestPvPUserCount(false);
        UIObjectPvPStageItem.SetParentTransform(wrapContent.transform.parent, gameObject);

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetMenuClickEvent(ClickBottomMenu);
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetBadge();

        // LoadData rebuilds the list and starts the timer. m_prevSelectedID is reset afterwards,
        // so the next stage reported as centered is taken without the selection haptic in
        // OnCheckBtnState.
        LoadData();
        m_prevSelectedID = 0;

        // The level-up popup shows only when a previous level is stored and is below the current
        // level. pre_level is then raised to the current level, so the popup does not repeat on
        // the next entry.
        if (Singleton<GlobalData>.Instance.pre_level > 0 && Singleton<GlobalData>.Instance.pre_level < Singleton<UserManager>.Instance.LocalUser.playerData.Level)
        {
            // If unlock items are already listed, the unlock popup is shown. Otherwise the list is
            // built first and the plain level-up popup is shown.
            if (Singleton<GlobalData>.Instance.GetUnlockItemList().Count > 0)
            {
                PanelPopupLevelupUnlock panel = Singleton<PopupUI>.Instance.GetPanel<PanelPopupLevelupUnlock>("PanelPopupLevelupUnlock");
                panel.SetData(Singleton<GlobalData>.Instance.pre_level);
                Singleton<GlobalData>.Instance.pre_level = Singleton<UserManager>.Instance.LocalUser.playerData.Level;
                UIPopupPanelManager.PlayPopup(panel, true);
            }
            else
            {
                Singleton<GlobalData>.Instance.SetUnlockItemList();
                PanelPopupLevelup panel = Singleton<PopupUI>.Instance.GetPanel<PanelPopupLevelup>("PanelPopupLevelup");
                panel.SetData(Singleton<GlobalData>.Instance.pre_level);
                Singleton<GlobalData>.Instance.pre_level = Singleton<UserManager>.Instance.LocalUser.playerData.Level;
                UIPopupPanelManager.PlayPopup(panel, true);
            }
        }

        // The layout is decided here, before the level constraint and the entrance event run.
        CheckUpMenuState();

        scriptConstraintLevel.ExecuteConstraint(Singleton<UserManager>.Instance.LocalUser.playerData.Level);

        Singleton<GameObjectNetworkFrame>.Instance.RequestPvPUserCount(false);


        // Plays the scheduled entrance event of the current mode. Any mode other than Rush and
        // Bingo uses the Classic event.
        if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_ShootingRace)
        {
            Singleton<EventScheduleManager>.Instance.PlayScheduledEvent(EventData.ExposureType.Entrance_Rush);
        }
        else if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Bingo)
        {
            Singleton<EventScheduleManager>.Instance.PlayScheduledEvent(EventData.ExposureType.Entrance_Bingo);
        }
        else
        {
            Singleton<EventScheduleManager>.Instance.PlayScheduledEvent(EventData.ExposureType.Entrance_Classic);
        }
    }

    /// <summary>
    /// Refreshes the profile, badges and countdown when focus returns. The countdown goes to the
    /// label chosen by the layout as it stood before this call; CheckUpMenuState may then switch
    /// layouts.
    /// </summary>
    protected override void OnFocus()
    {
        base.OnFocus();

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetBadge();

        UpdateChallengeRecord();
        CheckUpMenuState();
    }

    /// <summary>
    /// Clear runs while the item parent link still exists. The link is unset afterwards, and
    /// base.OnOut runs last.
    /// </summary>
    protected override void OnOut()
    {
        Clear();
        UIObjectPvPStageItem.SetParentTransform(null, null);
        Singleton<EventScheduleManager>.Instance.ClearADEvent();
        base.OnOut();
    }

    /// <summary>
    /// The back key is handed to the bottom menu, which decides where to go.
    /// </summary>
    protected override void OnEventEscape()
    {
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetBackState();
    }


    /// <summary>
    /// Rebuilds m_listData from the tables for the current mode, centers the scroll view and starts
    /// the countdown timer.
    /// </summary>
    void LoadData()
    {
        // In Rush mode the unlock_rush preference is written on the first load only, because it is
        // set only while still empty.
        if(Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_ShootingRace)
        {
            if(string.IsNullOrEmpty(PlayerPrefs.GetString("unlock_rush")))
            {
                PlayerPrefs.SetString("unlock_rush", "true");
            }
        }

        m_listData.Clear();

        // Bingo mode keeps only rows with Bingo history type whose exposure rule is active.
        if(Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Bingo)
        {
            IEnumerable<KeyValuePair<int, TableHeader_BingoStageData>> enumable = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_BingoStageData>();
            foreach(KeyValuePair<int, TableHeader_BingoStageData> pair in enumable)
            {
                TableHeader_BingoStageData data = pair.Value;
                if (data.HistoryType != TableHeader.Enum_PlayHistoryType.Bingo) continue;

                if (!ExposureRule.Instance.IsActivated(TableManager.GetBingoStageExposureID(data), true))
                    continue;

                m_listData.Add(StageData.GetEmpty(data));
            }
        }
        else
        {
            // Other modes filter fixed stages by turn type. Rush keeps only concurrent stages, and
            // every other mode keeps only non-concurrent ones. Random stages below are split the
            // same way by Rush history type and also need an active exposure rule, which fixed
            // stages do not.
            IEnumerable<KeyValuePair<int, TableHeader_PvPStageInfo_New3>> enumable = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_PvPStageInfo_New3>();
            foreach (KeyValuePair<int, TableHeader_PvPStageInfo_New3> pair in enumable)
            {
                TableHeader_PvPStageInfo_New3 data = pair.Value;
                if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_ShootingRace)
                {
                    if (data.TurnType != TableHeader.Enum_TurnType.Concurrent) continue;
                }
                else
                {
                    if (data.TurnType == TableHeader.Enum_TurnType.Concurrent) continue;
                }

                m_listData.Add(StageData.GetEmpty(data));
            }
            IEnumerable<KeyValuePair<int, TableHeader_RandomStageData>> enumable2 = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_RandomStageData>();
            foreach (KeyValuePair<int, TableHeader_RandomStageData> pair in enumable2)
            {
                TableHeader_RandomStageData data = pair.Value;
                if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_ShootingRace)
                {
                    if (data.HistoryType != TableHeader.Enum_PlayHistoryType.Rush) continue;
                }
                else
                {
                    if (data.HistoryType == TableHeader.Enum_PlayHistoryType.Rush) continue;
                }

                // exposure 체크
                if (!ExposureRule.Instance.IsActivated(TableManager.GetRandomStageExposureID(data), true))
                    continue;

                m_listData.Add(StageData.GetEmpty(data));
            }
        }

        // Merges fixed and random stages into one order. See the StageData keys for how they
        // interleave.
        m_listData.Sort((StageData left, StageData right) => (left.showOrder.CompareTo(right.showOrder)));

        // Gives the wrap content the stage count and the index to center from GetStartIndex.
        wrapContent.SetCenter(m_listData.Count, GetStartIndex(), true);

        // A smooth scroll component in a parent, if present, is told the pooled views and the
        // stage count.
        UIScrollViewSmooth panelSmooth = scriptCenter.GetComponentInParent<UIScrollViewSmooth>();
        if (panelSmooth != null)
        {
            panelSmooth.Initialize(m_listItems, m_listData.Count);
        }

        UpdateChallengeRecord();
        SetMDate();
        // The coroutine is started by name so that Clear can stop it with StopCoroutine and the
        // same string. The two names must match.
        StartCoroutine("EndinTimer");
    }

    /// <summary>
    /// A null property is replaced by a new one so endDateTicks can always be read. If that value
    /// is 0, m_date equals the default DateTime and EndinTimer leaves the labels alone.
    /// </summary>
    void SetMDate()
    {
        RankProperty property = Singleton<RankingManager>.Instance.GetRankProperty(Enum_RankingType.WinningChipsMyLeague);
        if (property == null) property = new RankProperty();

        m_date = new System.DateTime(property.endDateTicks); 
    }

    /// <summary>
    /// Remaining time is the end ticks minus the server time ticks. An end one hour after server
    /// time gives a one-hour TimeSpan, and an end already past gives a negative span. Either is
    /// formatted by GetEndinTime into the label of the current layout.
    /// </summary>
    void UpdateChallengeRecord()
    {
        RankProperty property = Singleton<RankingManager>.Instance.GetRankProperty(Enum_RankingType.WinningChipsMyLeague);
        if (property == null) property = new RankProperty();
         
        System.TimeSpan difTime = new System.TimeSpan(property.endDateTicks - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
        if (m_is_infirstpurchase)
        {
            labelRankingResetTimeInPurchase.text = Singleton<GlobalData>.Instance.GetEndinTime(difTime);
        }
        else
        {
            labelRankingResetTime.text = Singleton<GlobalData>.Instance.GetEndinTime(difTime);
        }
    }

    /// <summary>
    /// The free chip marker is visible only while the FreeChip period reward is available.
    /// </summary>
    void SetFreeChipBtn()
    {
        if (Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeChip))
            objFreeChip.SetActive(true);
        else
            objFreeChip.SetActive(false);
    }

    /// <summary>
    /// Loops every half second until Clear stops it. A negative difference between m_date and
    /// server time means the ranking period has ended, and each pass then asks RankingManager for
    /// the rank property again. The free chip marker is refreshed on every pass, even with no end
    /// date.
    /// </summary>
    IEnumerator EndinTimer()
    {
        while (true)
        {
            if (m_date != new System.DateTime() )
            {
                if (m_date.Ticks - Singleton<GlobalData>.Instance.GetServerTime().Ticks < 0)
                    Singleton<RankingManager>.Instance.SetRankProperty(false);

                if (m_is_infirstpurchase)
                {
                    labelRankingResetTimeInPurchase.text = Singleton<GlobalData>.Instance.GetEndinTime(new System.TimeSpan(m_date.Ticks - Singleton<GlobalData>.Instance.GetServerTime().Ticks));
                }
                else
                {
                    labelRankingResetTime.text = Singleton<GlobalData>.Instance.GetEndinTime(new System.TimeSpan(m_date.Ticks - Singleton<GlobalData>.Instance.GetServerTime().Ticks));
                }
            }

            SetFreeChipBtn();
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Picks the list index to center, in this order: the tutorial stage during the init tutorial,
    /// then selected_pvp_id if that stage is still listed, and otherwise the most expensive stage
    /// the chip balance covers.
    /// </summary>
    int GetStartIndex()
    {
        if (Singleton<TutorialManager>.Instance.IsInTutorial(TutorialManager.Type.Init))
        {
            return m_listData.FindIndex((StageData r) => r.ID == Singleton<TutorialManager>.Instance.GetTutorialPvPID());
        }

        if (Singleton<GlobalData>.Instance.selected_pvp_id != 0)
        {
            int result = m_listData.FindIndex((StageData r) => r.ID == Singleton<GlobalData>.Instance.selected_pvp_id);
            if (result >= 0)
                return result;
        }

        int index = 0;
        int totalchip = 0;
        // Unless the IsSortRandomStage config is true, random stages are left out of the automatic
        // pick.
        bool issortrandomstage = Singleton<TableManager>.Instance.GetConfigValue<bool>("IsSortRandomStage");
        for (int i = 0, imax = m_listData.Count; i < imax; i++)
        {
            if (!issortrandomstage)
            {
                if (TableManager.IsRandomStage(m_listData[i].ID))
                {
                    continue;
                }
            }

            // The >= test sends ties to the later stage. With fees 100, 500, 500 and 1000 and 600
            // chips, index 2 is chosen. If no stage is affordable, index stays 0.
            if (m_listData[i].totalFee >= totalchip &&
                m_listData[i].totalFee <= Singleton<UserManager>.Instance.LocalUser.playerData.Chip)
            {
                index = i;
                totalchip = m_listData[i].totalFee;
            }
        }

        return index;
    }

    /// <summary>
    /// Undoes everything LoadData and a pending download set up. It resets the pooled views, list,
    /// timer, profile bar and download state.
    /// </summary>
    void Clear()
    {
        for (int i = 0, imax = m_listItems.Count; i < imax; i++)
        {
            UIObjectPvPStageItem item = m_listItems[i].GetComponent<UIObjectPvPStageItem>();
            if (item != null)
            {
                item.Clear();
            }
        }

        m_listData.Clear();
        StopCoroutine("EndinTimer");

        GetAttachedScript<UIObjectProfile>("ItemBarMain").Clear();

        m_prevSelectedID = 0;

        m_loader.Clear();
        m_nAssetDownloadingStage = 0;
        m_scriptStatus = null;

        // curStageID, which ExecutePlayGame sets, is reset on leaving.
        Singleton<GlobalData>.Instance.curStageID = 0;
    }

    /// <summary>
    /// Only MainMenu is handled here, by changing phase. The method always returns true.
    /// </summary>
    bool ClickBottomMenu(UIObjectMenu.ActType type)
    {
        if (type == UIObjectMenu.ActType.MainMenu)
        {
            VolatileMonoSingleton<PhaseManager>.Instance_noneCreate.ChangePhase(CommonDefines.Phase.MainMenu);
        }
        return true;
    }

    void OnClickBtn(GameObject obj)
    {
        if (obj == btnLeft)
        {
            MonoSingleton<SoundManager>.Instance.PlayBtnSE();

            // The centered view's name holds its list index as text. Left goes to the index minus
            // one and stops at 0. Names must parse as integers, or Convert.ToInt32 throws.
            GameObject center = wrapContent.GetCenterItem();
            if (center != null)
            {
                int id = System.Convert.ToInt32(center.name);
                if (id > 0)
                {
                    SetItemCenter(id - 1);
                }
            }
        }
        else if (obj == btnRight)
        {
            MonoSingleton<SoundManager>.Instance.PlayBtnSE();

            GameObject center = wrapContent.GetCenterItem();
            if (center != null)
            {
                int id = System.Convert.ToInt32(center.name);
                // Right stops at the last index, m_listData.Count - 1.
                if (id + 1 < m_listData.Count)
                {
                    SetItemCenter(id + 1);
                }
            }
        }
        else if (obj == btnRanking || obj == btnRankingInPurchaseReward)
        {
            MonoSingleton<SoundManager>.Instance.PlayBtnSE();

            // The ranking popup opens only if ranking is available in this version. Otherwise a
            // version popup is shown for the league ranking type.
            if (Singleton<GlobalData>.Instance.IsAvailableRankInThisVersion)
            {
                PanelPopupRankingChip panel = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRankingChip>("PanelPopupRankingChip");
                UIPopupPanelManager.PlayPopup(panel);
            }
            else
            {
                PanelPopupNewVersion scriptPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupNewVersion>("PanelPopupNewVersion");
                scriptPopup.SetData(Enum_RankingType.WinningChipsMyLeague);
                UIPopupPanelManager.PlayPopup(scriptPopup);
            }
        }
        else if (obj == btnFreeChip || obj == btnFreeChipInPurchaseReward)
        {
            MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_POPUP);

            // A value of 1 in the CommonConfig row read here forces the offerwall panel for
            // everyone. Otherwise users with a purchase amount above zero get
            // PanelPopupRewardCenter2. A non-numeric value makes int.Parse throw.
            bool exposureTapjoy = false;
            TableHeader_CommonConfig data = TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "TapjoyBtnExposure");
            if(data != null && int.Parse(data.Value1) == 1)
            {
                exposureTapjoy = true;
            }

            if (Singleton<UserManager>.Instance.GetPurchaseAmount() > 0 && !exposureTapjoy)
            {
                PanelPopupRewardCenterOfferwall2 scriptPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardCenterOfferwall2>("PanelPopupRewardCenter2");
                UIPopupPanelManager.PlayPopup(scriptPopup);
            }
            else
            {
                PanelPopupRewardCenterOfferwall2 scriptPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardCenterOfferwall2>("PanelPopupRewardCenterOfferwall2");
                UIPopupPanelManager.PlayPopup(scriptPopup);
            }
        }
        else if (obj == btnPurchaseReward)
        {
            MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_POPUP);

            PanelPopupFirstPurchase scriptPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupFirstPurchase>("PanelPopupPurchaseReward");
            UIPopupPanelManager.PlayPopup(scriptPopup);
        }
    }

    /// <summary>
    /// Centers the active pooled view named after the index, so index 2 looks for a view named "2".
    /// If no active view has that name, nothing moves.
    /// </summary>
    void SetItemCenter(int index)
    {
        string _target_name = index.ToString();
        Transform t = m_listItems.Find((Transform r) => (r.name == _target_name && r.gameObject.activeSelf == true));
        if (t == null) return;

        scriptCenter.CenterOn(t);
    }

    /// <summary>
    /// Starts a match if the player can pay. The stage kind is found by ID, checking bingo and then
    /// random, and fees come from the matching table; a missing row returns silently. With rent
    /// 100, entry 50 and 120 chips, 120 is below 150, so the player is sent to an event or the shop
    /// instead.
    /// </summary>
    void PlayGame(int stage_id)
    {
        int rent_fee, entry_fee;
        int reward_chip;
        if (TableManager.IsBingoStage(stage_id))
        {
            TableHeader_BingoStageData table = TableManager.GetData<TableHeader_BingoStageData>(TableManager.TableType.BingoStageData, stage_id);
            if (table == null) return;

            reward_chip = TableManager.GetRewardChip(table);
            rent_fee = TableManager.GetRentFee(table);
            entry_fee = TableManager.GetEntryFee(table);
        }
        else if (TableManager.IsRandomStage(stage_id))
        {
            TableHeader_RandomStageData table = TableManager.GetData<TableHeader_RandomStageData>(TableManager.TableType.RandomStageData, stage_id);
            if (table == null) return;

            reward_chip = TableManager.GetRewardChip(table);
            rent_fee = TableManager.GetRentFee(table);
            entry_fee = TableManager.GetEntryFee(table);
        }
        else
        {
            TableHeader_PvPStageInfo_New3 table = TableManager.GetData<TableHeader_PvPStageInfo_New3>(TableManager.TableType.PvPStageInfo_New3, stage_id);
            if (table == null) return;

            reward_chip = TableManager.GetRewardChip(table);
            rent_fee = TableManager.GetRentFee(table);
            entry_fee = TableManager.GetEntryFee(table);
        }

        // The free stage chosen through a rewarded video skips the chip check. Otherwise the total
        // of rent and entry fee must be covered by the chip balance, or the mode's scheduled
        // entrance event, or the chip shop, is shown instead.
        if (Singleton<GlobalData>.Instance.selected_free_stage_id != stage_id && Singleton<UserManager>.Instance.LocalUser.playerData.Chip < rent_fee + entry_fee)
        {
            // Each known mode looks up its own entrance event. If none is scheduled, or the mode
            // is none of these, the chip shop opens.
            if(Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Match)
            {
                EventData eventData = Singleton<EventScheduleManager>.Instance.GetScheduledEvent(EventData.ExposureType.Entrance_Classic);
                if(eventData != null)
                {
                    Singleton<EventScheduleManager>.Instance.ExecuteScheduledEvent(eventData);
                }
                else
                {
                    OpenShopChip();
                }
            }
            else if(Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_ShootingRace)
            {
                EventData eventData = Singleton<EventScheduleManager>.Instance.GetScheduledEvent(EventData.ExposureType.Entrance_Rush);
                if (eventData != null)
                {
                    Singleton<EventScheduleManager>.Instance.ExecuteScheduledEvent(eventData);
                }
                else
                {
                    OpenShopChip();
                }
            }
            else if(Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Bingo)
            {
                EventData eventData = Singleton<EventScheduleManager>.Instance.GetScheduledEvent(EventData.ExposureType.Entrance_Bingo);
                if (eventData != null)
                {
                    Singleton<EventScheduleManager>.Instance.ExecuteScheduledEvent(eventData);
                }
                else
                {
                    OpenShopChip();
                }
            }
            else
            {
                OpenShopChip();
            }
        }
        else
        {
            // These values are read by the match phase. selected_pvp_id also makes GetStartIndex
            // center this stage the next time the list loads.
            Singleton<GlobalData>.Instance.reward_chip = reward_chip;
            Singleton<GlobalData>.Instance.rent_fee = rent_fee;
            Singleton<GlobalData>.Instance.entry_fee = entry_fee;
            Singleton<GlobalData>.Instance.selected_pvp_id = stage_id;

            // Release the manual touch block set when a rewarded video completed, before leaving
            // for matchmaking.
            Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
            VolatileMonoSingleton<PhaseManager>.Instance_noneCreate.ChangePhase(CommonDefines.Phase.PvPMatcting);
        }
    }

    /// <summary>
    /// haveReward needs both the first purchase UI and a pending reward. The effect and the active
    /// art follow it, and the normal art shows the opposite.
    /// </summary>
    void CheckUpMenuState()
    {
        m_is_infirstpurchase = Singleton<GlobalData>.Instance.IsAvailableFirstPurchaseUI();
        objRootInPurchaseReward.SetActive(m_is_infirstpurchase);
        objRootInNormal.SetActive(!m_is_infirstpurchase);


        bool haveReward = m_is_infirstpurchase && Singleton<GlobalData>.Instance.HaveFristPurchaseReward;
        objPurchaseRewardEffect.SetActive(haveReward);

        objPurchaseRewardNormal.SetActive(!haveReward);
        objPurchaseRewardActive.SetActive(haveReward);
    }

    /// <summary>
    /// curStageID is set even when the start is then rejected. During the init tutorial only the
    /// tutorial stage passes, and other stages are ignored without a sound.
    /// </summary>
    void ExecutePlayGame(GameObject obj, int stage_id)
    {
        Singleton<GlobalData>.Instance.curStageID = stage_id;

        bool isValid = true;
        if (Singleton<TutorialManager>.Instance.IsInTutorial(TutorialManager.Type.Init))
        {
            isValid = Singleton<TutorialManager>.Instance.IsInitTutorialStage(stage_id);
        }

        if (isValid)
        {
            MonoSingleton<SoundManager>.Instance.PlayBtnSE();

            // While any download is pending, no stage can start. Tapping a different stage plays a
            // busy effect on its view, and tapping the same stage does nothing.
            if (m_nAssetDownloadingStage != 0)
            {
                if (stage_id != m_nAssetDownloadingStage)
                {
                    UIObjectAssetLoadingStatus script = obj.GetComponent<UIObjectAssetLoadingStatus>();
                    script.PlayEffOtherAssetLoading();
                }
                return;
            }

            // Bingo and random stages skip the asset check. For fixed stages, a true result from
            // CheckExistPreDownloadData records the download and defers the start to OnLoadingEnd;
            // a false result starts at once.
            if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Bingo || TableManager.IsRandomStage(stage_id))
            {
                PlayGame(stage_id);
            }
            else
            {
                TableHeader_PvPStageInfo_New3 table = TableManager.GetData<TableHeader_PvPStageInfo_New3>(TableManager.TableType.PvPStageInfo_New3, stage_id);
                if (table == null) return;

                TableHeader_FieldData tableField = TableManager.GetData<TableHeader_FieldData>(TableManager.TableType.FieldData, table.FieldDataID);
                if (m_loader.CheckExistPreDownloadData(System.Environment.TickCount, tableField, OnProgress, OnLoadingEnd))
                {
                    m_nAssetDownloadingStage = stage_id;
                    m_scriptStatus = obj.GetComponent<UIObjectAssetLoadingStatus>();
                    m_scriptStatus.UpdateAssetLoadingGauge(0.0f);
                }
                else
                {
                    PlayGame(stage_id);
                }
            }


        }
    }

    /// <summary>
    /// The first tap on a view that is not selected changes its state, and a tap on the selected
    /// view starts the stage. The button sound plays here only for views that are not activated,
    /// since ExecutePlayGame plays its own.
    /// </summary>
    void OnClickItem(GameObject obj)
    {
        UIObjectPvPStageItem item = obj.GetComponent<UIObjectPvPStageItem>();
        if (item == null) return;

        if (item.IsSelected())
        {
            int stage_id = item.GetID();
            ExecutePlayGame(obj, stage_id);
        }
        else
        {
            if (!item.IsActivated())
            {
                MonoSingleton<SoundManager>.Instance.PlayBtnSE();
            }
            item.ChangeState(false);
        }
    }

    /// <summary>
    /// The gauge can be null when the downloading stage has been scrolled out of the pool, and
    /// progress is then dropped.
    /// </summary>
    void OnProgress(float rate)
    {

        if (m_scriptStatus != null)
        {
            m_scriptStatus.UpdateAssetLoadingGauge(rate);
        }
    }

    /// <summary>
    /// The download state is cleared either way, but the game starts only if the downloaded stage
    /// is still the centered one. If stage 12 finished while the player had moved to stage 15,
    /// m_prevSelectedID is 15 and nothing starts.
    /// </summary>
    void OnLoadingEnd()
    {
        bool isValid = false;
        if (m_nAssetDownloadingStage > 0 && m_prevSelectedID == m_nAssetDownloadingStage)
        {
            isValid = true;
        }

        m_nAssetDownloadingStage = 0;
        if (m_scriptStatus != null)
        {
            m_scriptStatus.Clear();
            m_scriptStatus = null;
        }

        if (isValid)
        {
            PlayGame(m_prevSelectedID);
        }
    }

    /// <summary>
    /// Maps the unbounded real index into the list so that it wraps. With 5 stages, realIndex 7
    /// gives 2. realIndex -1 gives 1 and then (5 - 1) % 5 = 4. realIndex -5 gives 0 and then 5 % 5
    /// = 0.
    /// </summary>
    void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (m_listData.Count == 0) return;

        int index = 0;
        if (realIndex < 0)
        {
            index = (-realIndex) % m_listData.Count;
            index = (m_listData.Count - index) % m_listData.Count;
        }
        else
        {
            index = realIndex % m_listData.Count;
        }

        UIObjectPvPStageItem script = go.GetComponent<UIObjectPvPStageItem>();
        if (script != null)
        {
            // If this view showed the downloading stage, its gauge is dropped before rebinding. It
            // is picked up again below if the new stage is the downloading one, which can only be
            // a fixed stage.
            if (script.GetID() == m_nAssetDownloadingStage)
            {
                m_scriptStatus = null;
            }

            script.Clear();
            // Bingo tables are used only in Bingo mode. Random stage IDs get their random row, and
            // everything else is treated as a fixed PvP stage.
            if (Singleton<GlobalData>.Instance.game_mode == CommonDefines.GameMode.PvP_Bingo && TableManager.IsBingoStage(m_listData[index].ID))
            {
                script.Activate(m_listData[index].tableBingoStageData);
            }
            else if (TableManager.IsRandomStage(m_listData[index].ID))
            {
                script.Activate(m_listData[index].tableRandomStageData);
            }
            else
            {
                script.Activate(m_listData[index].tablePvPStageInfo);
                if (m_nAssetDownloadingStage == m_listData[index].ID)
                {
                    m_scriptStatus = go.GetComponent<UIObjectAssetLoadingStatus>();
                }
            }
        }
    }


    /// <summary>
    /// Acts only for the three free-video reward types. Music volume is restored and a manual touch
    /// block is set, which PlayGame lifts when it switches phase. The free stage ID, which makes
    /// PlayGame skip the chip check, is stored only if a pooled view currently shows that stage.
    /// </summary>
    void OnVideoComplete(KeyValuePair<PeriodRewardManager.RewardType, int> arg)
    {
        if (arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeClassic ||
        arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeRush ||
        arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeBingo)
        {
            AudioSource audioSrc = MonoSingleton<SoundManager>.Instance.GetSourceBGM;
            if (audioSrc != null && audioSrc.clip != null)
            {
                audioSrc.volume = 1.0f;
            }
            Singleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

            Transform t = m_listItems.Find((Transform r) => (r.GetComponent<UIObjectPvPStageItem>().GetID() == arg.Value));
            if (t != null)
            {
                Singleton<GlobalData>.Instance.selected_free_stage_id = arg.Value;
                ExecutePlayGame(t.gameObject, arg.Value);
            }
        }
    }

    /// <summary>
    /// On a failed video the volume is restored and the manual touch block is lifted without
    /// starting anything.
    /// </summary>
    void OnVideoFailed(KeyValuePair<PeriodRewardManager.RewardType, int> arg)
    {
        if (arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeClassic ||
            arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeRush ||
            arg.Key == PeriodRewardManager.RewardType.VideoAd_FreeBingo)
        {
            AudioSource audioSrc = MonoSingleton<SoundManager>.Instance.GetSourceBGM;
            if (audioSrc != null && audioSrc.clip != null)
            {
                audioSrc.volume = 1.0f;
            }
            Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        }
    }

    /// <summary>
    /// Takes the view reported as centered and ignores inactive views and negative IDs. A change of
    /// stage plays the selection haptic unless the previous ID was 0.
    /// </summary>
    void OnCheckBtnState(UIObjectPvPStageItem item)
    {
        if (!item.IsActivated()) return;

        int _target_id = item.GetID();
        if (_target_id < 0) return;

        if (m_prevSelectedID != _target_id)
        {
            if (m_prevSelectedID != 0)
            {
                Singleton<HapticManager>.Instance.Play(HapticManager.Type.Selection);
            }
            m_prevSelectedID = _target_id;
        }

        if (m_listData.Count < 1)
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(false);
            return;
        }
        else
        {
            int _target_index = m_listData.FindIndex((StageData r) => r.ID == _target_id);
            if (_target_index < 0) return;
            // The mask checks whether the index is the first or the last. With 4 stages and index
            // 3, the mask is 8, which equals 1 << 3, so right is hidden. Index 0 hides left, and a
            // single stage hides both.
            int mask = 1 << _target_index;

            btnLeft.SetActive(true);
            btnRight.SetActive(true);

            if ((mask & (1 << 0)) > 0)
            {
                btnLeft.SetActive(false);
            }
            if ((mask & (1 << m_listData.Count - 1)) > 0)
            {
                btnRight.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the shop panel on the chip category.
    /// </summary>
    void OpenShopChip()
    {
        PanelPopupShop popup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupShop>("PanelShopBack");
        popup.Show(Enum_ShopCategoryType.Chip, true);
    }



    /// <summary>
    /// New player data refreshes the profile bar and passes the current level to the level
    /// constraint.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, eMethodSequence.Third)]
    void OnLocalPlayerData()
    {
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);

        int level = Singleton<UserManager>.Instance.LocalUser.playerData.Level;
        scriptConstraintLevel.ExecuteConstraint(level);
    }

    /// <summary>
    /// The packet touch block is lifted whatever the result. The label and m_date are refreshed
    /// only on success.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_PROPERTY, eMethodSequence.Third)]
    void OnRankProperties(Pack_RankProperty packet)
    {
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.PACKET);

        if (packet.errCode == ErrCode.Success)
        {
            UpdateChallengeRecord();
            SetMDate();
        }
    }

    /// <summary>
    /// The gift list and social gift info packets both refresh only the gift box badge.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_GIFT_LIST, eMethodSequence.Second)]
    void OnRewardGiftInfos(Pack_Gift packet)
    {
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetGiftboxBadge();
    }

    [ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_USER_SOCIAL_GIFT_INFO, eMethodSequence.Second)]
    void OnUserSocialGiftInfo(Pack_UserSocialGiftInfo packet)
    {
        GetAttachedScript<UIObjectMenu>("ItemBarBottom").SetGiftboxBadge();
    }

    /// <summary>
    /// Both first purchase packets recompute the layout and reward art through CheckUpMenuState.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.GS_TO_C_NOTIFY_FIRST_PURCHASE_REWARD_STATE, eMethodSequence.Third)]
    void OnNotifyFirstPurchaseReward(Pack_Bool packet)
    {
        CheckUpMenuState();
    }

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_RECV_FIRST_PURCHASE_REWARD, eMethodSequence.Third)]
    void OnRequestRecieveFirstPurchaseReward(Pack_RecvFirstPurchaseRewardResult packet)
    {
        CheckUpMenuState();
    }

    /// <summary>
    /// Acts only on success when the policy was shown for an ad. A privacy_policy value of 2 plays
    /// the video with the stage type and callback stored in GlobalData. Otherwise a config value of
    /// 1 plays it anyway, and any other value shows a localized message popup. A non-numeric config
    /// value makes int.Parse throw.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_PRIVACY_POLICY_UPDATE, eMethodSequence.Third)]
    void OnPrivacyPolicyUpdateResult(Pack_PrivacyPolicyUpdateResult packet)
    {
        if(packet.code == ErrCode.Success && Singleton<GlobalData>.Instance.show_policy_type == GlobalData.ShowPolicyType.Ad)
        {
            if(Singleton<GlobalData>.Instance.privacy_policy == 2)
            {
                FyberManager.ShowFyberVideo(Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_type, Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_callback);
            }
            else
            {
                int offerWallAfterNo = int.Parse(TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ConsentTargetedVideoAdOfferWallAfterNo").Value1);
                if (offerWallAfterNo == 1)
                {
                    FyberManager.ShowFyberVideo(Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_type, Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_callback);
                }
                else
                {
                    PanelPopupMessage scriptPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");
                    scriptPopup.SetData(CommonDefines.MessageType.OK, string.Format(LocalizationManager.GetTermTranslation("ConsentTargetedVideoAdOfferWallNo"), (object)null));
                    UIPopupPanelManager.PlayTopPopup(scriptPopup, 2);
                }
            }
        }
    }
}
