/*
 * Runs a popup with two roulette wheels, free and premium ("gold"), and shows only one of them at
 * a time. OnIn picks the free wheel when its period timer has elapsed or a free ticket is held,
 * and otherwise the gold wheel. A spin click sends a server request, either directly with a ticket
 * or after a period-reward claim, a store purchase or an in-app purchase. OnResultRoulette then
 * places the reward piece and starts the spin, and a coroutine tracks the board rotation until the
 * result animation and collect step. m_nStepValue records which wheel spun so that exiting can
 * trigger a follow-up event. The in-app event and the coroutines started in OnIn are undone in
 * OnOut.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetworkCommon;
using TableHeader;
using I2.Loc;
using NetworkCommon.Log;
using System;

public class PanelMinigameRoulette : UIPopupPanelAttach
{
    [SerializeField]
    private GameObject objFree;
    [SerializeField]
    private GameObject objGold;
    [SerializeField]
    private GameObject btnFreeSpin;
    [SerializeField]
    private GameObject objBtnSpinDisabled;
    [SerializeField]
    private GameObject objFreeRoulette;
    [SerializeField]
    private UIObjectRoulettePiece freeRoulettePiece;
    [SerializeField]
    private GameObject objFreeArrow;
    [SerializeField]
    private Animation animFreeIntro;
    [SerializeField]
    private Animation animFreeSpin;
    [SerializeField]
    private Animation animFreeSpinBoard;
    [SerializeField]
    private Animation animReverseGold;

    [SerializeField]
    private GameObject btnGoldSpin;
    [SerializeField]
    private GameObject objBtnGoldSpinDisabled;
    [SerializeField]
    private GameObject objGoldRoulette;
    [SerializeField]
    private UIObjectRoulettePiece goldRoulettePiece;
    [SerializeField]
    private GameObject objGoldArrow;
    [SerializeField]
    private Animation animGoldIntro;
    [SerializeField]
    private Animation animGoldSpin;
    [SerializeField]
    private Animation animGoldSpinBoard;
    [SerializeField]
    private UILabel labelGoldPrice;
    [SerializeField]
    private UILabel labelGoldPriceDisable;

    [SerializeField]
    private GameObject btnFreeInfo;
    [SerializeField]
    private GameObject btnGoldInfo;

    [SerializeField]
    private GameObject btnFreeCollect;
    [SerializeField]
    private GameObject btnGoldCollect;
    [SerializeField]
    private Animation animFreeCollect;
    [SerializeField]
    private Animation animGoldCollect;
    [SerializeField]
    private UIObjectRouletteReward scriptFreeReward;
    [SerializeField]
    private UIObjectRouletteReward scriptGoldReward;

    [SerializeField]
    private GameObject btnExit;

    /// <summary>
    /// Set by RequestFreeRoulette or RequestPremiumRoulette before the roulette request goes out,
    /// so OnResultRoulette knows which wheel to animate when the reply arrives.
    /// </summary>
    private bool is_free_spin = false;
    /// <summary>
    /// Store row of the first PremiumRoulette table entry, filled by SetStoreID. It drives the
    /// price label, the purchasability check and the purchase request, and filters purchase
    /// replies.
    /// </summary>
    private int store_id;
    
    /// <summary>
    /// By use, [0] plays when a wheel is shown or after collecting, [1] when a spin starts, and [2]
    /// when the spin ends.
    /// </summary>
    private string[] ANI_NAME = new string[] {"RouletteFrameDefault", "RouletteFrameSpin", "RouletteFrameResult"  };
    /// <summary>
    /// The two board clips are played in turn on successive spins of each wheel, switched by
    /// b_free_half or b_gold_half.
    /// </summary>
    private string[] ANI_NAME_BOARD = new string[] { "RouletteRotationStart1", "RouletteRotationStart6"};
    private string ANI_COLLECT_NAME = "RouletteItemCollect";

    private AudioClip rouletteBgm;

    /// <summary>
    /// Toggled on every spin of its wheel and never reset in OnIn, so the clip alternation carries
    /// over between openings of the panel.
    /// </summary>
    private bool b_free_half;
    private bool b_gold_half;

    /// <summary>
    /// Reward center row for the free roulette, cached in OnIn and sent with the period-reward
    /// claim when spinning without a ticket.
    /// </summary>
    private int reward_center_freeroulette_id = 0;
    /// <summary>
    /// Holds 0 before any spin, 1 after a free spin and 2 after a premium spin. Set in
    /// OnResultRoulette, read on exit, and reset in OnIn and OnOut.
    /// </summary>
    private int m_nStepValue;
    #region _OVERRIDE

    protected override void OnAwake()
    {
        base.OnAwake();

        // Every button shares OnClickBtn, which dispatches by comparing the clicked GameObject
        // reference against each field.
        UIEventListener.Get(btnFreeSpin).onClick = OnClickBtn;
        UIEventListener.Get(btnGoldSpin).onClick = OnClickBtn;

        UIEventListener.Get(btnFreeInfo).onClick = OnClickBtn;
        UIEventListener.Get(btnGoldInfo).onClick = OnClickBtn;

        UIEventListener.Get(btnFreeCollect).onClick = OnClickBtn;
        UIEventListener.Get(btnGoldCollect).onClick = OnClickBtn;

        UIEventListener.Get(btnExit).onClick = OnClickBtn;

        // The ticket visual set is applied once here; OnIn only refreshes the bar's data.
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetVisualSet(UIObjectProfile.VisualSet.TicketSet);
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);

        bool can_spin = false;


        // Resolves the free roulette's reward center row through the key table; the row's ID and
        // PeriodTime decide whether a free spin is due.
        TableHeader_RewardCenterKey rc_key = TableManager.GetData<TableHeader_RewardCenterKey>(TableManager.TableType.RewardCenterKey, "FreeRoulette");
        TableHeader_RewardCenter_New rc_roulette = TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, rc_key.RewardCenterID);
        reward_center_freeroulette_id = rc_roulette.ID;
        // Only the period reward whose TableID matches the free roulette row counts. It is due
        // once server time reaches LastUpdatedTime plus PeriodTime. For example, if PeriodTime
        // parses to one hour and the last update was at 09:00, the free spin is available from
        // 10:00 onward.
        foreach (PeriodRewardItem period_reward in Singleton<GameObjectNetworkFrame>.Instance.GetPeriodRewards)
        {


            if (period_reward.TableID == rc_roulette.ID)
            {
                long time_valid = period_reward.LastUpdatedTime.Ticks + NetworkCommon.StaticUtil.StringToTimeSpan(rc_roulette.PeriodTime).Ticks;
                if (Singleton<GlobalData>.Instance.GetServerTime().Ticks >= time_valid)
                {
                    can_spin = true;
                }
            }

        }

        // A free ticket makes the free wheel available even while the period timer is still
        // running.
        bool have_free_roulette_ticket = HaveRouletteTicket(Enum_RouletteType.FreeRoulette);
        if (have_free_roulette_ticket)
        {
            can_spin = true;
        }

        // Must run before SetGoldPiece, because SetGoldButton reads store_id to price the gold
        // spin.
        SetStoreID();

        btnExit.SetActive(true);

        // The free wheel takes priority. The gold wheel is shown only when no free spin is
        // possible.
        if (can_spin)
        {
            objFree.SetActive(true);
            objGold.SetActive(false);

            btnFreeSpin.SetActive(true);
            objBtnSpinDisabled.SetActive(false);

            animFreeSpin.Play(ANI_NAME[0]);

            SetFreePiece();
        }
        else
        {
            objFree.SetActive(false);
            objGold.SetActive(true);

            animGoldSpin.Play(ANI_NAME[0]);

            btnGoldSpin.SetActive(true);
            objBtnGoldSpinDisabled.SetActive(false);

            SetGoldPiece();
        }

        is_free_spin = false;
        m_nStepValue = 0;

        SetRouletteBgm(false);

        // Balanced by the unsubscribe in OnOut. Without it, repeated openings would add handlers
        // and one purchase would send several premium roulette requests.
        InAppManager.OnConsumeCompleteEvent += OnInAppConsume;

        // Started by name so that StopCoroutine("EndinTimer") in OnOut can end it.
        StartCoroutine("EndinTimer");
    }

    private void SetFreePiece()
    {
        // Lays out the pieces for the wheel's current Z rotation, then fills in one item per
        // FreeRoulette table row. If the table enumerable is null, only the layout step runs.
        freeRoulettePiece.SetPieces(objFreeRoulette.transform.localEulerAngles.z);
        var list_item = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Roulette>();
        if (list_item != null)
        {
            foreach (KeyValuePair<int, TableHeader_Roulette> row in list_item)
            {
                TableHeader_Roulette data = row.Value;

                if (data.RouletteType == Enum_RouletteType.FreeRoulette)
                {
                    freeRoulettePiece.SetPieceItems(data, objFreeRoulette.transform.localEulerAngles.z);
                }
            }
        }
    }

    private void SetGoldPiece()
    {
        // Refreshes the gold price label before the pieces are laid out, so the label matches the
        // current ticket state.
        SetGoldButton();

        goldRoulettePiece.SetPieces(objGoldRoulette.transform.localEulerAngles.z);
        var list_item = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Roulette>();
        if (list_item != null)
        {
            foreach (KeyValuePair<int, TableHeader_Roulette> row in list_item)
            {
                TableHeader_Roulette data = row.Value;
                
                if(data.RouletteType == Enum_RouletteType.PremiumRoulette)
                {
                    goldRoulettePiece.SetPieceItems(data, objGoldRoulette.transform.localEulerAngles.z);
                }
            }
        }
    }

    /// <summary>
    /// Picks the gold label text in priority order: the localized free-chance text if a premium
    /// ticket is held, else the IAP price, else Cash if above zero, else Chip if above zero. If
    /// Cash and Chip are both zero, neither label changes. The disabled label always mirrors the
    /// enabled one.
    /// </summary>
    private void SetGoldButton()
    {
        bool have_gold_roulette_ticket = HaveRouletteTicket(Enum_RouletteType.PremiumRoulette);
        if (have_gold_roulette_ticket == false)
        {
            TableHeader_Store_New3 store_new = TableManager.GetData<TableHeader_Store_New3>(TableManager.TableType.Store_New3, store_id);
            if (NetworkCommon.StaticUtil.IsIAP(store_new.ID))
            {
                labelGoldPrice.text = TableManager.GetIAPValue(store_new);
                labelGoldPriceDisable.text = labelGoldPrice.text;
            }
            else
            {
                if (store_new.Cash > 0)
                {
                    labelGoldPrice.text = store_new.Cash.ToString();
                    labelGoldPriceDisable.text = labelGoldPrice.text;
                }
                else if (store_new.Chip > 0)
                {
                    labelGoldPrice.text = store_new.Chip.ToString();
                    labelGoldPriceDisable.text = labelGoldPrice.text;
                }
            }
        }
        else
        {
            labelGoldPrice.text = LocalizationManager.GetTermTranslation("Roulette_FreeChance");
            labelGoldPriceDisable.text = labelGoldPrice.text;
        }
    }

    protected override void OnOut()
    {
        base.OnOut();

        // Stops every named coroutine, restores the BGM volume, clears both reward displays and
        // resets the step, so the next OnIn starts from a clean state.
        StopCoroutine("FreeRouletteSpin");
        StopCoroutine("GoldRouletteSpin");
        StopCoroutine("ReverceGold");
        StopCoroutine("CollectGold");
        StopCoroutine("EndinTimer");

        SetRouletteBgm(true);

        scriptFreeReward.Clear();
        scriptGoldReward.Clear();

        btnExit.SetActive(true);
        m_nStepValue = 0;

        Singleton<EventScheduleManager>.Instance.ClearADEvent();

        InAppManager.OnConsumeCompleteEvent -= OnInAppConsume;
    }

    protected override void OnEventEscape()
    {
        // Back/escape acts only while the exit button is visible. FreeSpin, GoldSpin and
        // ReverceGold hide it, so escape cannot leave during those animations.
        if (btnExit.activeInHierarchy)
        {
            OnClickBtn(btnExit);
        }
    }
    #endregion

    #region _PRIVATE

    private void SetRouletteBgm(bool isExit)
    {
        // The roulette ambience clip is fetched once and reused on later calls.
        if (rouletteBgm == null)
        {
            rouletteBgm = MonoSingleton<SoundManager>.Instance.GetAudioClip(AttachedSoundData.AMB_ROULETTE);
        }

        AudioSource source = MonoSingleton<SoundManager>.Instance.GetSourceBGM;
        if (source != null && source.clip != null)
        {
            // Lowers the current BGM to 0.6 while the roulette is open and restores it to 1 on
            // exit, but only when a BGM source with a clip exists.
            source.volume = isExit ? 1f : 0.6f;
        }

        if (!isExit)
            MonoSingleton<SoundManager>.Instance.PlayEnvBGM(rouletteBgm);
        else
            MonoSingleton<SoundManager>.Instance.StopEnvBGM(rouletteBgm);
    }

    private void BackToMainMenu()
    {
        Out();
    }

    private void OnClickBtn(GameObject btn)
    {
        if (btn == btnFreeSpin)
        {
            // The spin button is swapped for its disabled version before any request, which blocks
            // a second request from a double click.
            btnFreeSpin.SetActive(false);
            objBtnSpinDisabled.SetActive(true);
            bool have_free_roulette_ticket = HaveRouletteTicket(Enum_RouletteType.FreeRoulette);

            if (have_free_roulette_ticket)
            {
                RequestFreeRoulette();
            }
            else
            {
                // Without a ticket, the period reward is claimed first. OnPeriodRewardResult then
                // sends the actual free roulette request.
                Singleton<GameObjectNetworkFrame>.Instance.RequestRecvPeriodReward(reward_center_freeroulette_id);
            }
        }
        else if (btn == btnGoldSpin)
        {
            // The purchasability check comes before the ticket check, so a failed check shows the
            // error popup even when a ticket is held.
            if (!Singleton<UserManager>.Instance.IsPurchasable(store_id))
            {
                PanelPopupMessage m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>(typeof(PanelPopupMessage).Name);
                m.SetData(CommonDefines.MessageType.OK, string.Empty, LocalizationManager.GetTermTranslation("MessageBox_PurchaseError"));
                UIPopupPanelManager.PlayPopup(m);
            }
            else
            {
                bool have_gold_roulette_ticket = HaveRouletteTicket(Enum_RouletteType.PremiumRoulette);

                if (have_gold_roulette_ticket)
                {
                    RequestPremiumRoulette();
                }
                else
                {
                    // For IAP items, the roulette request waits for OnInAppConsume after the store
                    // finishes, and a touch-defence overlay is shown meanwhile. For non-IAP items,
                    // the server purchase is answered in OnPurchaseItemResult, which then requests
                    // the spin.
                    if (NetworkCommon.StaticUtil.IsIAP(store_id))
                    {
                        Singleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.INAPP);

                        TableHeader_Store_New3 storeData = TableManager.GetData<TableHeader_Store_New3>(TableManager.TableType.Store_New3, store_id);

                        InAppManager.Instance.PurchaseItem(storeData.ProductID, string.Empty, "lobby");
                        GoogleAnalytics.SendEventPurchase(storeData.ProductID, storeData.Amount);
                    }
                    else
                    {
                        btnGoldSpin.SetActive(false);
                        objBtnGoldSpinDisabled.SetActive(true);
                        Singleton<GameObjectNetworkFrame>.Instance.RequestPurchaseItem(store_id, string.Empty, 0);
                    }
                }
            }
        }
        else if (btn == btnFreeInfo)
        {
            MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_POPUP);

            PanelPopupRouletteInfo m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRouletteInfo>(typeof(PanelPopupRouletteInfo).Name);
            m.SetData(true);
            UIPopupPanelManager.PlayPopup(m);
        }
        else if (btn == btnGoldInfo)
        {
            MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_POPUP);
            PanelPopupRouletteInfo m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRouletteInfo>(typeof(PanelPopupRouletteInfo).Name);
            m.SetData(false);
            UIPopupPanelManager.PlayPopup(m);
        }
        else if (btn == btnExit)
        {
            // The step is copied before Out() because OnOut resets m_nStepValue to 0.
            int temp = m_nStepValue;
            MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
            Out();

            // A free spin runs the After_FreeRoulette data check and a premium spin plays the
            // After_PrimeumRoulette scheduled event. Exiting without spinning (0) triggers
            // neither.
            switch (temp)
            {
                case 1:// Free Roulette 이벤트
                    Singleton<EventScheduleManager>.Instance.CheckData(EventData.ExposureType.After_FreeRoulette);
                    break;
                case 2: // Primeum Roulette 이벤트
                    Singleton<EventScheduleManager>.Instance.PlayScheduledEvent(EventData.ExposureType.After_PrimeumRoulette);
                    break;
            }
        }
        else if (btn == btnFreeCollect)
        {
            MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_RECEIVE);
            ClickFreeCollect();
        }
        else if (btn == btnGoldCollect)
        {
            MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_RECEIVE);
            ClickGoldCollect();
        }
    }

    /// <summary>
    /// Takes NeedItemID from the first table row of the given type. It returns false when the table
    /// is missing, no row matches or the ID is 0. Otherwise the user must own an item with that
    /// TableID and DurablePoint above 0. For example, with NeedItemID 5, holding item 5 at
    /// DurablePoint 0 gives false.
    /// </summary>
    private bool HaveRouletteTicket(Enum_RouletteType type)
    {
        var list_item = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Roulette>();
        if (list_item == null)
        {
            return false;
        }

        int _target_item_id = 0;

        foreach (KeyValuePair<int, TableHeader_Roulette> row in list_item)
        {
            TableHeader_Roulette data = row.Value;

            if (data.RouletteType == type)
            {
                _target_item_id = data.NeedItemID;
                break;
            }
        }

        if (_target_item_id == 0)
        {
            return false;
        }

        // 유저가 아이템을 가지고 있는지 확인
        List<GameItem> user_items = Singleton<UserManager>.Instance.LocalUser.Items;
        if (user_items.Exists(r => (r.TableID == _target_item_id) && (r.DurablePoint > 0)))
        {
            return true;
        }

        return false;
    }

    private void SetStoreID()
    {
        // Only the first PremiumRoulette row in enumeration order supplies store_id. If no such
        // row exists, store_id keeps its previous value.
        var list_item = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Roulette>();
        if (list_item != null)
        {
            foreach (KeyValuePair<int, TableHeader_Roulette> row in list_item)
            {
                TableHeader_Roulette data = row.Value;

                if (data.RouletteType == Enum_RouletteType.PremiumRoulette)
                {
                    store_id = data.StoreTableID;
                    break;
                }
            }
        }
    }

    private void FreeSpin()
    {
        // Exit is hidden and the profile bar blocked for the whole spin. PlayResultAnimation
        // undoes both when the board animation stops.
        btnExit.SetActive(false);

        animFreeSpin.Play(ANI_NAME[1]);

        if (!b_free_half)
        {
            b_free_half = true;
            animFreeSpinBoard.Play(ANI_NAME_BOARD[0]);
        }
        else
        {
            b_free_half = false;
            animFreeSpinBoard.Play(ANI_NAME_BOARD[1]);
        }

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetBlock(true);

        StartCoroutine(FreeRouletteSpin(animFreeSpinBoard));
    }

    private void GoldSpin()
    {
        // Same sequence as FreeSpin, applied to the gold wheel's animations, flag and coroutine.
        btnExit.SetActive(false);

        animGoldSpin.Play(ANI_NAME[1]);

        if (!b_gold_half)
        {
            b_gold_half = true;
            animGoldSpinBoard.Play(ANI_NAME_BOARD[0]);
        }
        else
        {
            b_gold_half = false;
            animGoldSpinBoard.Play(ANI_NAME_BOARD[1]);
        }

        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetBlock(true);

        StartCoroutine(GoldRouletteSpin(animGoldSpinBoard));
    }

    /// <summary>
    /// Runs when the board animation finishes. It plays the result clip and re-enables leaving and
    /// the profile bar.
    /// </summary>
    private void PlayResultAnimation()
    {
        MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_ROULETTE_END);

        animFreeSpin.Play(ANI_NAME[2]);

        btnExit.SetActive(true);
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetBlock(false);
    }
    private void PlayResultGoldAnimation()
    {
        MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_ROULETTE_END);

        animGoldSpin.Play(ANI_NAME[2]);

        btnExit.SetActive(true);
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetBlock(false);
    }

    /// <summary>
    /// The do-while body runs at least once, so the pieces are repositioned even if the board
    /// animation has already stopped. Each frame, the pieces follow the wheel's Z rotation.
    /// FriendVsManager stays paused from the start of the spin until it ends.
    /// </summary>
    private IEnumerator FreeRouletteSpin(Animation animation)
    {
        MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_ROULETTE_PIN);

        Singleton<FriendVsManager>.Instance.SetPause(true);

        do
        {
            freeRoulettePiece.SetPieces(objFreeRoulette.transform.localEulerAngles.z);

            yield return null;
        } while (animation.isPlaying);

        Singleton<FriendVsManager>.Instance.SetPause(false);

        PlayResultAnimation();
    }

    /// <summary>
    /// Gold counterpart of FreeRouletteSpin. It follows goldRoulettePiece and finishes with
    /// PlayResultGoldAnimation.
    /// </summary>
    private IEnumerator GoldRouletteSpin(Animation animation)
    {
        MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_ROULETTE_PIN);

        Singleton<FriendVsManager>.Instance.SetPause(true);

        do
        {
            goldRoulettePiece.SetPieces(objGoldRoulette.transform.localEulerAngles.z);

            yield return null;
        } while (animation.isPlaying);

        Singleton<FriendVsManager>.Instance.SetPause(false);

        PlayResultGoldAnimation();
    }

    private void ClickFreeCollect()
    {
        // The profile bar is refreshed to show the collected reward. SetGoldPiece prepares the
        // gold wheel before ReverceGold plays the animation that brings it forward.
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);
        SetGoldPiece();

        AniUtility.ResetPlay(animFreeCollect, ANI_COLLECT_NAME);

        StartCoroutine(ReverceGold(animFreeCollect));
    }


    /// <summary>
    /// Waits for the collect animation to end, then hides exit while animReverseGold plays. It
    /// shows exit again and leaves the gold wheel on its idle clip.
    /// </summary>
    private IEnumerator ReverceGold(Animation animation)
    {

        do
        {
            yield return null;
        } while (animation.isPlaying);

        btnExit.SetActive(false);

        animReverseGold.Play();

        do
        {
            yield return null;
        } while (animReverseGold.isPlaying);

        btnExit.SetActive(true);

        animGoldSpin.Play(ANI_NAME[0]);
    }

    private void ClickGoldCollect()
    {
        GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);

        AniUtility.ResetPlay(animGoldCollect, ANI_COLLECT_NAME);

        StartCoroutine(CollectGold(animGoldCollect));
    }

    /// <summary>
    /// After the collect animation ends, the gold wheel returns to idle and its spin button is
    /// re-enabled. The label is refreshed because the spin may have used up a ticket.
    /// </summary>
    private IEnumerator CollectGold(Animation animation)
    {
        do
        {
            yield return null;
        } while (animation.isPlaying);

        animGoldSpin.Play(ANI_NAME[0]);

        btnGoldSpin.SetActive(true);
        objBtnGoldSpinDisabled.SetActive(false);
        SetGoldButton();
    }
    #endregion

    #region _NETWORK

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_ROULETTE, eMethodSequence.Third)]
    private void OnResultRoulette(Pack_ResultRoulette packet)
    {
        // A successful reply places the reward piece from packet.rewardId and the wheel's current
        // rotation, loads the reward display, starts the spin and records the step. Which wheel is
        // used depends only on is_free_spin.
        if (packet.code == ErrCode.Success)
        {
            Singleton<HapticManager>.Instance.Play(HapticManager.Type.Impact_medium);
            MonoSingleton<SoundManager>.Instance.PlayClip(AttachedSoundData.UI_ROULETTE_START);

            if (is_free_spin)
            {
                PlayGameManager.Instance.AchievementIncrement(PlayGameManager.eAchievementEvent.FreeRoulettle);

                freeRoulettePiece.SetRewardPiece(packet.rewardId, objFreeRoulette.transform.localEulerAngles.z);
                scriptFreeReward.SetData(packet.rewardId);
                FreeSpin();

                m_nStepValue = 1;
            }
            else
            {
                PlayGameManager.Instance.AchievementIncrement(PlayGameManager.eAchievementEvent.PremiumRoulettle);

                goldRoulettePiece.SetRewardPiece(packet.rewardId, objGoldRoulette.transform.localEulerAngles.z);
                scriptGoldReward.SetData(packet.rewardId);
                GoldSpin();

                m_nStepValue = 2;
            }
        }
        else
        {
            PanelPopupMessage m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>(typeof(PanelPopupMessage).Name);
            // On failure, the popup's OK runs the exit-button path, which closes the panel and
            // applies any step-based event.
            m.SetData(CommonDefines.MessageType.OK, string.Empty, LocalizationManager.GetTermTranslation("MessageBox_PurchaseError"), () =>
            {
                OnClickBtn(btnExit);
            });
            UIPopupPanelManager.PlayPopup(m);
        }
    }

    private void OnInAppConsume(string product_id)
    {
        // Maps the consumed product to an item through the table. Only items of type Roulette
        // trigger a premium spin request, and empty IDs or unknown items are ignored.
        if (!string.IsNullOrEmpty(product_id))
        {
            int itemId = Singleton<TableManager>.Instance.GetInAppItemID(product_id);
            TableHeader_ItemBase itemData = Singleton<TableManager>.Instance.GetItemData(itemId);

            if (itemData != null)
            {
                if (itemData.ItemType == Enum_ItemType.Roulette)
                {
                    RequestPremiumRoulette();
                }
            }
        }
    }

    private void RequestPremiumRoulette()
    {
        // The flag is cleared before the request so OnResultRoulette takes the gold branch. The
        // gold button is disabled here too, since the ticket and IAP paths reach this point
        // without disabling it themselves.
        is_free_spin = false;
        btnGoldSpin.SetActive(false);
        objBtnGoldSpinDisabled.SetActive(true);

        GoogleAnalytics.SendEvent(AnalyticsDefine.Category.User.ToString(), AnalyticsDefine.Action.PlayRoulette.ToString(), AnalyticsDefine.LabelValue.Gold.ToString());
        Singleton<GameObjectNetworkFrame>.Instance.ReqeustRoulette(Enum_RouletteType.PremiumRoulette);
    }

    private void RequestFreeRoulette()
    {
        is_free_spin = true;

        GoogleAnalytics.SendEvent(AnalyticsDefine.Category.User.ToString(), AnalyticsDefine.Action.PlayRoulette.ToString(), AnalyticsDefine.LabelValue.Free.ToString());
        Singleton<GameObjectNetworkFrame>.Instance.ReqeustRoulette(Enum_RouletteType.FreeRoulette);
    }

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_PURCHASE_ITEM, eMethodSequence.Fourth)]
    private void OnPurchaseItemResult(Pack_PurchaseItems packet)
    {
        // Replies for other shop rows are ignored, since other panels may share this purchase
        // response.
        if (packet.shopID != store_id)
        {
            return;
        }

        // IAP purchases are skipped here because OnInAppConsume already requests their spin.
        // Handling them in both places would send two roulette requests.
        if (packet.errCode == ErrCode.Success && NetworkCommon.StaticUtil.IsIAP(store_id) == false)
        {
            RequestPremiumRoulette();
        }
    }

    /// <summary>
    /// Runs every frame until OnOut stops it. It asks the server for stamina when the local player
    /// data needs an update, and keeps the profile bar's stamina timer current.
    /// </summary>
    IEnumerator EndinTimer()
    {
        while (true)
        {
            if (Singleton<UserManager>.Instance_noneCreate.LocalUser.playerData.NeedStaminaUpdate())
            {
                Singleton<GameObjectNetworkFrame>.Instance.RequestStamina();
                GetAttachedScript<UIObjectProfile>("ItemBarMain").SetData(Singleton<UserManager>.Instance.LocalUser);
            }
            GetAttachedScript<UIObjectProfile>("ItemBarMain").SetStaminaTimer();
            
            yield return null;
        }
    }

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_RECV_PERIOD_REWARD, eMethodSequence.Third)]
    private void OnPeriodRewardResult(Pack_PeriodResult packet)
    {
        // A successful claim leads to a free roulette request only when the claimed row's center
        // type is FreeRouletteItem. Other center types are accepted silently.
        if (packet.errCode == ErrCode.Success)
        {
            TableHeader_RewardCenter_New table_rc_new = TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, packet.requestTableID);

            if (table_rc_new.CenterType == Enum_Periodic_RewardType.FreeRouletteItem)
            {
                RequestFreeRoulette();
            }
        }
        else
        {
            PanelPopupMessage m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>(typeof(PanelPopupMessage).Name);
            // On a failed claim, the popup's OK leaves through the exit-button path, just as a
            // failed roulette reply does.
            m.SetData(CommonDefines.MessageType.OK, string.Empty, LocalizationManager.GetTermTranslation("MessageBox_PurchaseError"), () =>
            {
                OnClickBtn(btnExit);
            });
            UIPopupPanelManager.PlayPopup(m);
        }
    }

    #endregion
}
