/*
 * Runs a reward-center popup with three parts: a timed free-chip claim, a Tapjoy offerwall and a
 * chain of sequenced video ads. OnIn resets the loading flag, lays out every button through
 * SetButton, subscribes to Tapjoy events when network play is on, and starts CollectTimer; OnOut
 * stops the timer and removes those handlers. Clicks go through OnClickBtn, which either sends a
 * server request or opens an ad. Server replies arrive in the ProtocolMethod handlers, which often
 * call SetButton again. GlobalData.SequenceID() is the shared position that decides which video
 * button is live, locked or cleared.
 */
using System;
using NetworkCommon;
using I2.Loc;
using TableHeader;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

/// <summary>
/// Popup panel whose lifecycle hooks come from UIPopupPanelAttach; methods tagged with
/// ProtocolMethod are keyed to ProudNetInfo message ids.
/// </summary>
public class PanelPopupRewardCenterOfferwall2 : UIPopupPanelAttach
{
	[SerializeField] GameObject btnClose;
	[SerializeField] GameObject btnReward;
	[SerializeField] GameObject btnWait;
	[SerializeField] GameObject btnOfferwall;
	[SerializeField] UILabel labelTimer;
	[SerializeField] UILabel labelRewardChip;
	[SerializeField] GameObject objRewardEffect;

	/// <summary>
	/// These four arrays run in parallel and are indexed by FyberManager.SequenceID. SetButton
	/// walks indices 0 through (int)FyberManager.SequenceID.Four, so btnVideo, btnVideoClear,
	/// btnVideoLock and labelVideo each need at least that many plus one entries.
	/// </summary>
	[SerializeField] GameObject[] btnVideo;
	[SerializeField] GameObject[] btnVideoClear;
	[SerializeField] GameObject[] btnVideoLock;
	[SerializeField] UILabel[] labelVideo;
	[SerializeField] UILabel labelVideoTimer;

	/// <summary>
	/// Set once CollectTimer has asked the server to refresh the video sequence, so that the
	/// request goes out once and not every half second. OnIn and OnNotifyProgressiveVideoADInfo
	/// clear it.
	/// </summary>
	private bool m_bLoadiing = false;

	protected override void OnAwake()
	{
		base.OnAwake ();
		// Every button shares OnClickBtn, which tells them apart by reference. btnOfferwall is
		// null-checked, so the panel may lack it; the other buttons must be assigned.
		UIEventListener.Get(btnClose).onClick = OnClickBtn;
		UIEventListener.Get(btnReward).onClick = OnClickBtn;
		if(btnOfferwall != null)
			UIEventListener.Get(btnOfferwall).onClick = OnClickBtn;

		// Only steps First to Four get listeners. Sequence Five has no button of its own and only
		// appears in SetButton as the all-cleared state.
		UIEventListener.Get(btnVideo[(int)FyberManager.SequenceID.First]).onClick = OnClickBtn;
		UIEventListener.Get(btnVideo[(int)FyberManager.SequenceID.Second]).onClick = OnClickBtn;
		UIEventListener.Get(btnVideo[(int)FyberManager.SequenceID.Third]).onClick = OnClickBtn;
		UIEventListener.Get(btnVideo[(int)FyberManager.SequenceID.Four]).onClick = OnClickBtn;
	}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);

		// Cleared on each open, so a sequence refresh can be requested again even if an earlier
		// one never got its reply.
		m_bLoadiing = false;

		SetButton();
		// Runs after SetButton, so the effect always starts hidden on open, whatever SetButton
		// chose. Later SetButton calls can turn it on again.
		objRewardEffect.SetActive(false);

		var _userBar = this.GetAttachedScript<UIObjectProfile>("ItemBarMain");
		if (_userBar != null)
			_userBar.SetData(UserManager.Instance.LocalUser);

		// 네트워크 사용할때만
		if (GlobalData.Instance.IsNetPlay ())
		{
			// These Tapjoy events are static and are added on every open. OnOut must remove them,
			// or each reopen would make every handler run one more time.
			TapjoyUnity.Tapjoy.OnConnectSuccess += HandleTapjoyConnectSuccess;
			TapjoyUnity.Tapjoy.OnConnectFailure += HandleTapjoyConnectFailure;

			// When the SDK is not connected, the connection is started through the server: the
			// reply reaches OnServerGroupResult, which calls Tapjoy.Connect, and
			// HandleTapjoyConnectSuccess then creates the placement. When already connected, the
			// placement is created here if it is missing.
			if (TapjoyUnity.Tapjoy.IsConnected == false)
			{
				var network = GameObjectNetworkFrame.Instance;
				network.RequestServerGroup();
			}
			else
			{
				if (offerwallPlacement == null)
				{
					offerwallPlacement = TapjoyUnity.TJPlacement.CreatePlacement (TapjoyManager.Instance.TJPlacementName);
				}
			}

			TapjoyUnity.TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
			TapjoyUnity.TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
			TapjoyUnity.TJPlacement.OnContentReady += HandlePlacementContentReady;
			TapjoyUnity.TJPlacement.OnContentShow += HandlePlacementContentShow;
			TapjoyUnity.TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
			TapjoyUnity.TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
			TapjoyUnity.TJPlacement.OnRewardRequest += HandleOnRewardRequest;
		}

		// Started by name so that StopCoroutine("CollectTimer") in OnOut can stop it. Unity only
		// stops string-started coroutines by the same string.
		StartCoroutine("CollectTimer");
	}
	
	protected override void OnFocus ()
	{
		base.OnFocus ();
	}

	protected override void OnOut()
	{
		base.OnOut();
		StopCoroutine("CollectTimer");

		// Removed even when OnIn skipped subscribing because network play was off. Removing a
		// delegate that was never added does nothing in C#.
		TapjoyUnity.Tapjoy.OnConnectSuccess -= HandleTapjoyConnectSuccess;
		TapjoyUnity.Tapjoy.OnConnectFailure -= HandleTapjoyConnectFailure;

		TapjoyUnity.TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		TapjoyUnity.TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TapjoyUnity.TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TapjoyUnity.TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TapjoyUnity.TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		TapjoyUnity.TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		TapjoyUnity.TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
	}

	protected override void OnEventEscape()
	{
		base.OnEventEscape ();
	}

	void OnClickBtn(GameObject btn)
	{
		if(btn == this.btnClose)
		{
			MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);

			Out();
		}
		else if(btn == this.btnReward)
		{
			HapticManager.Instance.Play(HapticManager.Type.Impact_medium);

			// Two-step lookup: the RewardCenterKey row is named by the FreeChip enum text, its
			// RewardCenterID selects the RewardCenter_New row, and that row's ID goes to the
			// server. The answer comes back in OnPeriodRewardResult.
			var _table = TableManager.GetData<TableHeader_RewardCenterKey>(TableManager.TableType.RewardCenterKey, PeriodRewardManager.RewardType.FreeChip.ToString());
			var _rewardInfo = TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, _table.RewardCenterID);

			var network = GameObjectNetworkFrame.Instance;
			network.RequestRecvPeriodReward(_rewardInfo.ID);
		}
		else if(btn == this.btnOfferwall)
		{
			// The targeted-ad consent popup takes priority over opening the offerwall.
			// OnPrivacyPolicyUpdateResult calls OnClickBtn(btnOfferwall) again once the policy
			// update succeeds.
			if (GlobalData.Instance.ShowTargerAdPopup())
			{
				PanelPopupTargetedAd kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
				kPopup.SetPopupContext("offerwall");
				UIPopupPanelManager.PlayPopup(kPopup);
			}
			else
			{
				MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);

				// 태피어월 들어가기
				if ((TapjoyUnity.Tapjoy.IsConnected == true) && (offerwallPlacement != null))
				{
					// Music is stopped and touches are blocked while the offerwall is out.
					// HandlePlacementContentDismiss, HandlePlacementRequestFailure and the
					// no-content branch of HandlePlacementRequestSuccess undo both.
					MonoSingleton<SoundManager>.Instance.StopBGM();
					Singleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

					var network = GameObjectNetworkFrame.Instance;
					// Keeps the game-server ping check lenient while the player is outside the
					// game. HandlePlacementContentDismiss, a failed request or no content set it
					// back to false.
					network.RequestNotifyExtendCheckPingTime(true);

					// Content is shown at once only when it is available, ready and belongs to the
					// configured placement name. Otherwise RequestContent is sent, and its outcome
					// arrives in HandlePlacementRequestSuccess or HandlePlacementRequestFailure.
					if (offerwallPlacement.IsContentAvailable() && offerwallPlacement.IsContentReady() && (offerwallPlacement.GetName() == TapjoyManager.Instance.TJPlacementName)) 
					{
						var network2 = GameObjectNetworkFrame.Instance;
						network2.RequestNotifyClickOfferwall();

						offerwallPlacement.ShowContent ();
						Debug.LogWarning("ShowContent");
					} 
					else 
					{
						offerwallPlacement.RequestContent ();
						Debug.LogWarning("ReqeustContent");
					}
				} 
				else 
				{
					Debug.LogWarning ("Tapjoy SDK must be connected before you can reqeust content.");
				}
			}
		}
		else if(btn == btnVideo[(int)FyberManager.SequenceID.First] && GlobalData.Instance.SequenceID() == (int)FyberManager.SequenceID.First)
		{
			// This branch is taken only when the clicked button matches GlobalData.SequenceID().
			// Clicks on cleared or locked video buttons match no branch and do nothing.
			if (GlobalData.Instance.ShowTargerAdPopup())
			{
				PanelPopupTargetedAd kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
				kPopup.SetPopupContext("video_ad");
				UIPopupPanelManager.PlayPopup(kPopup);
			}
			else
			{
				// The pair carries this panel's GameObject and a step number equal to the sequence
				// index plus one. SetButton uses the same scheme for ProgressiveVideoAds rows.
				FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.SuccessiveVideo, new KeyValuePair<GameObject, int>(gameObject, (int)FyberManager.SequenceID.First + 1));
			}
		}
		else if(btn == btnVideo[(int)FyberManager.SequenceID.Second] && GlobalData.Instance.SequenceID() == (int)FyberManager.SequenceID.Second)
		{
			if (GlobalData.Instance.ShowTargerAdPopup())
			{
				PanelPopupTargetedAd kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
				kPopup.SetPopupContext("video_ad");
				UIPopupPanelManager.PlayPopup(kPopup);
			}
			else
			{
				FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.SuccessiveVideo, new KeyValuePair<GameObject, int>(gameObject, (int)FyberManager.SequenceID.Second + 1));
			}
		}
		else if(btn == btnVideo[(int)FyberManager.SequenceID.Third] && GlobalData.Instance.SequenceID() == (int)FyberManager.SequenceID.Third)
		{
			if (GlobalData.Instance.ShowTargerAdPopup())
			{
				PanelPopupTargetedAd kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
				kPopup.SetPopupContext("video_ad");
				UIPopupPanelManager.PlayPopup(kPopup);
			}
			else
			{
				FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.SuccessiveVideo, new KeyValuePair<GameObject, int>(gameObject, (int)FyberManager.SequenceID.Third + 1));
			}
		}
		else if(btn == btnVideo[(int)FyberManager.SequenceID.Four] && GlobalData.Instance.SequenceID() == (int)FyberManager.SequenceID.Four)
		{
			// Four is the last clickable step. Once the sequence reaches Five, SetButton shows
			// every step as cleared.
			if (GlobalData.Instance.ShowTargerAdPopup())
			{
				PanelPopupTargetedAd kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
				kPopup.SetPopupContext("video_ad");
				UIPopupPanelManager.PlayPopup(kPopup);
			}
			else
			{
				FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.SuccessiveVideo, new KeyValuePair<GameObject, int>(gameObject, (int)FyberManager.SequenceID.Four + 1));
			}
		}
	}

	/// <summary>
	/// Rebuilds all button state from scratch: it resets each toggle, then applies free-chip
	/// availability, then the sequence position. Because of that it can safely be called again from
	/// OnIn, CollectTimer and server replies.
	/// </summary>
	void SetButton()
	{
		btnReward.SetActive(false);
		btnWait.SetActive(false);
		if(PeriodRewardManager.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeChip))
		{
			btnReward.SetActive(true);
			objRewardEffect.SetActive(false);

			// 받을 수 있는 버튼에 칩 갯수 표시
			var _table = TableManager.GetData<TableHeader_RewardCenterKey>(TableManager.TableType.RewardCenterKey, PeriodRewardManager.RewardType.FreeChip.ToString());
			// Same chain as the claim click, plus one more step: the RewardCenter_New row's
			// RewardID selects the Reward row, and its Chip value fills the localized
			// "Freechips_Btn" format.
			var _rewardInfo = TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, _table.RewardCenterID);
			var _rewardTable = TableManager.GetData<TableHeader_Reward> (TableManager.TableType.Reward, _rewardInfo.RewardID);
			labelRewardChip.text = string.Format(LocalizationManager.GetTermTranslation("Freechips_Btn"), _rewardTable.Chip);
		}
		else
		{
			btnWait.SetActive(true);
			objRewardEffect.SetActive(true);
		}

		// Resets each video step to active, not cleared and not locked. Table ids are 1-based, so
		// index 0 reads ProgressiveVideoAds row 1 and then its Reward row.
		for(int i = 0; i < (int)(FyberManager.SequenceID.Four) + 1; ++i)
		{
			btnVideo[i].SetActive(true);
			btnVideoClear[i].SetActive(false);
			btnVideoLock[i].SetActive(false);

			var _scVideo = TableManager.GetData<TableHeader_ProgressiveVideoAds> (TableManager.TableType.ProgressiveVideoAds, i + 1);
			var _reward = TableManager.GetData<TableHeader_Reward> (TableManager.TableType.Reward, _scVideo.RewardID);
			// Chips are shown when positive, otherwise cash. "{0:#,0}" groups thousands, so 150000
			// becomes "150,000", with the separator set by the current culture.
			if(_reward.Chip > 0)
			{
				labelVideo[i].text = string.Format("{0:#,0}", _reward.Chip) + " " + LocalizationManager.GetTermTranslation("CategoryChip") + "!";
			}
			else
			{
				labelVideo[i].text = string.Format("{0:#,0}", _reward.Cash) + " " + LocalizationManager.GetTermTranslation("CategoryCash") + "!";
			}
		}

		// Steps before the current one swap their button for the clear marker, and steps after it
		// are locked. For example, at Third, First and Second show as cleared, Four is locked and
		// Third stays clickable. A value with no case keeps the loop defaults.
		switch(GlobalData.Instance.SequenceID())
		{
		case (int)FyberManager.SequenceID.First:
			btnVideoLock[(int)FyberManager.SequenceID.Second].SetActive(true);
			btnVideoLock[(int)FyberManager.SequenceID.Third].SetActive(true);
			btnVideoLock[(int)FyberManager.SequenceID.Four].SetActive(true);
			break;
		case (int)FyberManager.SequenceID.Second:
			btnVideo[(int)FyberManager.SequenceID.First].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.First].SetActive(true);

			btnVideoLock[(int)FyberManager.SequenceID.Third].SetActive(true);
			btnVideoLock[(int)FyberManager.SequenceID.Four].SetActive(true);
			break;
		case (int)FyberManager.SequenceID.Third:
			btnVideo[(int)FyberManager.SequenceID.First].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.First].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Second].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Second].SetActive(true);

			btnVideoLock[(int)FyberManager.SequenceID.Four].SetActive(true);
			break;
		case (int)FyberManager.SequenceID.Four:
			btnVideo[(int)FyberManager.SequenceID.First].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.First].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Second].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Second].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Third].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Third].SetActive(true);
			break;
		case (int)FyberManager.SequenceID.Five:
			btnVideo[(int)FyberManager.SequenceID.First].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.First].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Second].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Second].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Third].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Third].SetActive(true);

			btnVideo[(int)FyberManager.SequenceID.Four].SetActive(false);
			btnVideoClear[(int)FyberManager.SequenceID.Four].SetActive(true);
			break;
		}
	}

	/// <summary>
	/// Sets the BGM volume back to 1 when a clip is loaded. For SuccessiveVideo it sends the step
	/// number to the server, and the answer lands in OnRewardProgressiveVideoADResult.
	/// </summary>
	void OnVideoComplete(KeyValuePair<PeriodRewardManager.RewardType, int> arg)
	{
		// 강제로 소리 올리기
		AudioSource _bgmsource = MonoSingleton<SoundManager>.Instance.GetSourceBGM;
		if (_bgmsource != null && _bgmsource.clip != null)
			_bgmsource.volume = 1;

		if(arg.Key == PeriodRewardManager.RewardType.SuccessiveVideo)
		{
			var network = GameObjectNetworkFrame.Instance;
			network.RequestRewardProgressiveVideoAD(arg.Value);
		}
	}

	/// <summary>
	/// Ticks every 0.5 seconds while the panel is in, driving both timer labels.
	/// </summary>
	IEnumerator CollectTimer()
	{
		while(true)
		{
			TimeSpan _cooldown = PeriodRewardManager.Instance.GetCooldownTime(PeriodRewardManager.RewardType.FreeChip);
            
			// A non-negative cooldown is shown as a countdown. A negative one makes SetButton
			// redraw, and it does so on each tick while the cooldown stays negative.
			if(_cooldown.TotalSeconds >= 0)
			{
				labelTimer.text = GlobalData.Instance.GetRewardCenterTime(_cooldown);
			}
			else
				SetButton();

			// Once server time passes SequenceResetTime, one refresh notice is sent and the flag
			// blocks further sends. While the flag is set, ticks fall through to the countdown
			// branch until OnNotifyProgressiveVideoADInfo clears it.
			if (!m_bLoadiing && GlobalData.Instance.GetServerTime() > GlobalData.Instance.SequenceResetTime())
			{
				m_bLoadiing = true;
				var network = GameObjectNetworkFrame.Instance;
				network.NotifyRefreshProgressiveVideoADInfo();
			}
			else
			{
				//시간 표시
				var _cooldown2 = GlobalData.Instance.SequenceResetTime() - GlobalData.Instance.GetServerTime();
				labelVideoTimer.text = LocalizationManager.GetTermTranslation("RankingChallenge_Popup_ResetAfter") + " " + GlobalData.Instance.GetRewardCenterTime(_cooldown2);
			}

			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Created lazily, either in OnIn when the SDK is already connected or in
	/// HandleTapjoyConnectSuccess, and kept across opens. OnClickBtn needs it to be non-null before
	/// it shows or requests content.
	/// </summary>
	TapjoyUnity.TJPlacement offerwallPlacement;
		
	void HandleTapjoyConnectSuccess()
	{
		Debug.LogWarning ("TapjoyConnect");

		// The local user ID is passed to the SDK before the placement is made.
		TapjoyUnity.Tapjoy.SetUserID(UserManager.Instance.LocalUser.ID.ToString());

		if (offerwallPlacement == null) 
		{
			offerwallPlacement = TapjoyUnity.TJPlacement.CreatePlacement (TapjoyManager.Instance.TJPlacementName);
		}
	}
		
	void HandleTapjoyConnectFailure()
	{
		// Retries the connection straight away with the SDK key. Each failure leads to another
		// attempt for as long as this handler stays subscribed.
		TapjoyUnity.Tapjoy.Connect (TapjoyManager.Instance.TJSDKKey);
	}

	void HandlePlacementRequestSuccess(TapjoyUnity.TJPlacement placement)
	{
		// The request events are static and shared by all placements, so the name check keeps this
		// panel from showing content for other placements.
		if (placement.IsContentAvailable()) 
		{
			Debug.LogError("ReqeustSuccess");
			Debug.LogError("placementName = " + placement.GetName());
			if (placement.GetName() == TapjoyManager.Instance.TJPlacementName)
			{
				var network = GameObjectNetworkFrame.Instance;
				network.RequestNotifyClickOfferwall();

				Debug.LogError("ShowContent");
				placement.ShowContent ();
			}
		} 
		else
		{
			Debug.LogError("ContentNotAvailable");
			// As on dismiss: the lobby music and the normal ping wait come back.
			MonoSingleton<SoundManager>.Instance.PlayBGM(AttachedSoundData.BGM_LOBBY, 1);
            Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
			GameObjectNetworkFrame.Instance.RequestNotifyExtendCheckPingTime(false);
        }
	}
	/// <summary>
	/// Restores music, touch input and the normal ping wait, then tells the player that no ad was
	/// available.
	/// </summary>
	void HandlePlacementRequestFailure(TapjoyUnity.TJPlacement placement, string error)
	{
		Debug.LogError("ReqeustFailure");
		MonoSingleton<SoundManager>.Instance.PlayBGM(AttachedSoundData.BGM_LOBBY, 1);
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
		GameObjectNetworkFrame.Instance.RequestNotifyExtendCheckPingTime(false);
        PanelPopupMessage kMessage = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");
        kMessage.SetData(CommonDefines.MessageType.OK, LocalizationManager.GetTermTranslation("Popup_VideoAd_Canceled_NoAd"), null);
        UIPopupPanelManager.PlayPopup(kMessage);
    }
	void HandlePlacementContentReady(TapjoyUnity.TJPlacement placement)
	{
		Debug.LogError("ContentReady");
	}
	void HandlePlacementContentShow(TapjoyUnity.TJPlacement placement)
	{
		Debug.LogError("ContentShow");
	}
	/// <summary>
	/// The player has left the offerwall, so what the click path changed is put back.
	/// </summary>
	void HandlePlacementContentDismiss(TapjoyUnity.TJPlacement placement)
	{
		Debug.LogError("ContentDismiss");
		MonoSingleton<SoundManager>.Instance.PlayBGM(AttachedSoundData.BGM_LOBBY, 1);
		Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);

		var network = GameObjectNetworkFrame.Instance;
		network.RequestNotifyExtendCheckPingTime(false);
	}
	/// <summary>
	/// Both action requests are marked completed right away. productId, itemId and quantity are not
	/// used here.
	/// </summary>
	void HandleOnPurchaseRequest(TapjoyUnity.TJPlacement placement, TapjoyUnity.TJActionRequest request, string productId)
	{
		Debug.LogError("PurchaseRequest");
		request.Completed ();
	}
	void HandleOnRewardRequest(TapjoyUnity.TJPlacement placement, TapjoyUnity.TJActionRequest request, string itemId, int quantity)
	{
		Debug.LogError("RewardRequest");
		request.Completed ();
	}

	/// <summary>
	/// Reply to RequestServerGroup from OnIn; the packet's contents are not read. Consent is set
	/// and the GDPR flag is true only when privacy_policy equals 2, and only then does Connect run,
	/// whose result comes back through the connect handlers.
	/// </summary>
	[ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_GROUP_SERVER, eMethodSequence.Third)]
	void OnServerGroupResult(Pack_String packet)
	{
		if (TapjoyManager.Instance == null)
			return;

		TapjoyUnity.Tapjoy.SetUserConsent("BOEFEAyOEFEAyAHABDENAI4AAAB9vABAASA");

		TapjoyUnity.Tapjoy.SubjectToGDPR(Singleton<GlobalData>.Instance.privacy_policy == 2 ? true : false);

		TapjoyUnity.Tapjoy.Connect (TapjoyManager.Instance.TJSDKKey);
	}

	/// <summary>
	/// Virtual handler for a claim result. On success it compares requestTableID with the FreeChip
	/// and Video key rows, and the receive sound plays on any success, even if the id matches
	/// neither row. PeriodReward_Need_MoreTime only redraws the buttons.
	/// </summary>
	[ProtocolMethod(ProudNetInfo.C_TO_GS_RES_RECV_PERIOD_REWARD, eMethodSequence.Third)]
	protected virtual void OnPeriodRewardResult(Pack_PeriodResult packet)
	{
		if(packet.errCode == ErrCode.Success)
		{
			var _tableFC = TableManager.GetData<TableHeader_RewardCenterKey> (TableManager.TableType.RewardCenterKey, PeriodRewardManager.RewardType.FreeChip.ToString());
			var _tableFV = TableManager.GetData<TableHeader_RewardCenterKey> (TableManager.TableType.RewardCenterKey, PeriodRewardManager.RewardType.Video.ToString());

			if(packet.requestTableID == _tableFC.RewardCenterID)
			{
				SetButton();

				// FreeChipVideo 선택창 띄우기
				if (Singleton<PeriodRewardManager>.Instance.IsAvailable(PeriodRewardManager.RewardType.FreeChipVideo))
				{
					PanelPopupRewardType _popup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardType>("PanelPopupRewardType");
					UIPopupPanelManager.PlayPopup(_popup);
					Out();
				}
			}
			else if(packet.requestTableID == _tableFV.RewardCenterID)
			{
				PanelPopupRewardAgain kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardAgain>("PanelPopupRewardAgain");

				kPopup.SetData(PeriodRewardManager.RewardType.Video);
				UIPopupPanelManager.PlayPopup(kPopup);

				// Stays 0 when either table row is missing, so the analytics event still fires.
				int RewardCount = 0;
				var _tableRewardInfo = TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, packet.requestTableID);
				if(_tableRewardInfo != null)
				{
					var _tableReward = TableManager.GetData<TableHeader_Reward> (TableManager.TableType.Reward, _tableRewardInfo.RewardID);
					RewardCount = _tableReward != null ? _tableReward.Chip : 0;
				}
				MCGoliathManager.Instance.EventVideoAD(PeriodRewardManager.RewardType.Video, "get_reward",  Enum_GoodsType.Chip, RewardCount);
				Out();
			}

			MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_RECEIVE);
		}
		else if(packet.errCode == ErrCode.PeriodReward_Need_MoreTime)
		{
			SetButton();
		}
		else
		{
			Debug.LogError("PeriodRewardResult Error : " + packet.errCode.ToString());
		}
	}

	/// <summary>
	/// Acts only on Success, and show_policy_type selects the offerwall path or the video-ad path.
	/// When privacy_policy equals 2 the chosen action runs; otherwise the CommonConfig value
	/// decides. A value of 1 proceeds anyway, and any other value shows the refusal message on top.
	/// </summary>
	[ProtocolMethod(ProudNetInfo.C_TO_GS_RES_PRIVACY_POLICY_UPDATE, eMethodSequence.Third)]
	void OnPrivacyPolicyUpdateResult(NetworkCommon.Pack_PrivacyPolicyUpdateResult packet)
	{
		if (packet.code == NetworkCommon.ErrCode.Success)
		{
			if(GlobalData.Instance.show_policy_type == GlobalData.ShowPolicyType.Offerwall)
			{
				//오퍼월 링크
				if (Singleton<GlobalData>.Instance.privacy_policy == 2)
				{
					if(btnOfferwall != null)
						OnClickBtn(btnOfferwall);
				}
				else
				{
					//광고 표시 불가
					int showcount = int.Parse( TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ConsentTargetedVideoAdOfferWallAfterNo").Value1);
					if(showcount == 1)
					{
						if(btnOfferwall != null)
							OnClickBtn(btnOfferwall);
					}
					else
					{
						PanelPopupMessage kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");

						kPopup.SetData(CommonDefines.MessageType.OK, string.Format(LocalizationManager.GetTermTranslation("ConsentTargetedVideoAdOfferWallNo")));
						UIPopupPanelManager.PlayTopPopup(kPopup);
					}
				}
			}
			else if(GlobalData.Instance.show_policy_type == GlobalData.ShowPolicyType.Ad)
			{
				// 광고 호출 한다
				if (Singleton<GlobalData>.Instance.privacy_policy == 2)
				{
					// default(KeyValuePair) passes a null GameObject and 0, since this plain video
					// is not part of the sequence.
					FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.Video, default(KeyValuePair<GameObject, int>));
				}
				else
				{
					//광고 표시 불가
					int showcount = int.Parse( TableManager.GetData<TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "ConsentTargetedVideoAdOfferWallAfterNo").Value1);
					if(showcount == 1)
					{
						FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.Video, default(KeyValuePair<GameObject, int>));
					}
					else
					{
						PanelPopupMessage kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");

						kPopup.SetData(CommonDefines.MessageType.OK, string.Format(LocalizationManager.GetTermTranslation("ConsentTargetedVideoAdOfferWallNo")));
						UIPopupPanelManager.PlayTopPopup(kPopup);
					}
				}
			}
		}
	}

	/// <summary>
	/// The server has answered the refresh requested in CollectTimer, so the flag is cleared and
	/// the buttons are rebuilt for the new sequence.
	/// </summary>
	[ProtocolMethod(ProudNetInfo.GS_TO_C_NOTIFY_PROGRESSIVE_VIDEOAD_REFRESH, eMethodSequence.Third)]
	void OnNotifyProgressiveVideoADInfo(Pack_NotifyProgressiveVideoADInfo packet)
	{
		Debug.LogWarning("Popup Refresh");
		m_bLoadiing = false;
		SetButton();
	}

	// 연속 동영상 완료 신호
	[ProtocolMethod(ProudNetInfo.GS_RES_REWARD_PROGRESSIVEVIDEOAD, eMethodSequence.Third)]
	void OnRewardProgressiveVideoADResult(Pack_RewardProgressiveVideoADResult packet)
	{
		// Success opens the completion popup. Each error code maps to its own localized message,
		// and any other code is only logged.
		if(packet.Code == ErrCode.Success)
		{
			PanelPopupRewardComplete kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupRewardComplete>("PanelPopupRewardComplete");

			kPopup.SetData(PeriodRewardManager.RewardType.SuccessiveVideo);
			UIPopupPanelManager.PlayPopup(kPopup);
		}
		else if(packet.Code == ErrCode.ProgressiveVideoAD_Error_Invalid_SequenceID)
		{
			PanelPopupMessage kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");

			kPopup.SetData(CommonDefines.MessageType.OK, LocalizationManager.GetTermTranslation("Popup_VideoAd_Again_Info4"), null);
			UIPopupPanelManager.PlayPopup(kPopup);
		}
		else if(packet.Code == ErrCode.ProgressiveVideoAD_Error_Reset_SequenceID)
		{
			// When the server reports a reset and the client is already at First, the first step
			// is claimed again automatically with step number First + 1. At any other position the
			// player gets the reset message.
			if(GlobalData.Instance.SequenceID() == (int)FyberManager.SequenceID.First)
			{
				Singleton<GameObjectNetworkFrame>.Instance.RequestRewardProgressiveVideoAD((int)FyberManager.SequenceID.First + 1);
			}
			else
			{
				PanelPopupMessage kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");

				kPopup.SetData(CommonDefines.MessageType.OK, LocalizationManager.GetTermTranslation("Popup_VideoAd_Again_Info5"), null);
				UIPopupPanelManager.PlayPopup(kPopup);
			}
		}
		else if(packet.Code == ErrCode.ProgressiveVideoAD_Error_Aleady_Play_All_VideoAD)
		{
			PanelPopupMessage kPopup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>("PanelPopupMessage");

			kPopup.SetData(CommonDefines.MessageType.OK, LocalizationManager.GetTermTranslation("Popup_VideoAd_Again_Info6"), null);
			UIPopupPanelManager.PlayPopup(kPopup);
		}
		else
		{
			Debug.LogError("OnRewardProgressiveVideoADResult Error : " + packet.Code.ToString());
		}
	}
}
