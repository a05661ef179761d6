/*
 * Shows the ArcheryPoint ranking list and a countdown to the current period's end. On open it
 * hides the own-rank row, shows a loading indicator and asks RankingManager for records; if that
 * request returns false, the list is filled at once from the manager's current data, otherwise
 * OnRankRecords fills it when the reply arrives. SetRanking feeds the wrap content, whose item
 * callback maps scroll indices onto the list, and sets m_date, which the EndinTimer coroutine
 * reads every frame until the panel goes out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetworkCommon;
using Nettention.Proud;

public class PanelPopupRankingPoint : UINetPopupPanel
{
	[SerializeField] GameObject	btnClose		= null;
	[SerializeField] GameObject	btnInfoClose	= null;
	[SerializeField] GameObject	btnInfo			= null;
	[SerializeField] GameObject	objInfo			= null;
	[SerializeField] GameObject	objMyRank		= null;
	[SerializeField] GameObject	objEmpty		= null;
	[SerializeField] GameObject	objList			= null;
	[SerializeField] CustomUIWrapContent	wrapContent		= null;
	[SerializeField] UICenterOnChild	scriptCenter	= null;
	[SerializeField] UILabel		labelEndin		= null;
	[SerializeField] GameObject		objLoading			= null;

    /// <summary>
    /// Stays at its default until SetRanking finds an ArcheryPoint property, and EndinTimer leaves
    /// the label untouched until then.
    /// </summary>
    System.DateTime									m_date			= new System.DateTime();
	RankProperty									m_rank			= new RankProperty();
	List<Transform>									m_list			= new List<Transform>();

	protected override void OnAwake()
	{
		base.OnAwake();

		UIEventListener.Get(btnClose).onClick = OnClickBtn;
		UIEventListener.Get(btnInfoClose).onClick = OnClickBtn;
		UIEventListener.Get(btnInfo).onClick = OnClickBtn;

        objInfo.SetActive(false);
	}

	protected override void OnIn(bool isFirstCall)
	{
		base.OnIn(isFirstCall);

		objMyRank.SetActive(false);
		objLoading.SetActive(true);

		// A false return is taken to mean no reply is coming, so the list is built now instead of
		// waiting for OnRankRecords.
		if(!Singleton<RankingManager>.Instance.RequestRankRecord(TableHeader.Enum_RankingType.ArcheryPoint))
		{
			objLoading.SetActive(false);

			SetRanking();
		}

        // Started by name so that OnOut can stop it with the same string.
        StartCoroutine("EndinTimer");
	}

	IEnumerator EndinTimer()
	{
		while(true)
		{
			if(m_date != default(System.DateTime))
			{
				// Remaining time is the end date minus server time in ticks, so it turns negative
				// once the period has ended.
				System.TimeSpan endinTime = new System.TimeSpan(m_date.Ticks - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
				labelEndin.text = Singleton<GlobalData>.Instance.GetEndinTime(endinTime);
			}

			yield return null;
		}
	}

	protected override void OnOut()
	{
		base.OnOut();

		StopCoroutine("EndinTimer");
	}

	//==================================
	// callback
	//==================================
	void OnClickBtn(GameObject btn)
	{
		MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);

		if(btn == btnClose)
		{
			Out();
		}
		else if(btn == btnInfoClose)
		{
			objInfo.SetActive(false);
		}
		else if(btn == btnInfo)
		{
			objInfo.SetActive(true);
		}
	}

	//==================================
	// packet
	//==================================
	void SetRanking()
	{
		// The list is the ArcheryPoint rank data that OnUpdateItem draws.
		List<RankUserItem> rankList = Singleton<RankingManager>.Instance.GetRankData(TableHeader.Enum_RankingType.ArcheryPoint);
		if(rankList.Count == 0)
		{
			objEmpty.SetActive(true);
			objList.SetActive(false);
		}
		else
		{
			objEmpty.SetActive(false);
			objList.SetActive(true);

			// The handler is assigned before ResetContents so that the items the reset creates are
			// filled through OnUpdateItem.
			wrapContent.onInitializeItem = OnUpdateItem;
			wrapContent.ResetContents(rankList.Count);
			wrapContent.ResetContents(rankList.Count);
		}

		// Starting at 0 means entries with a period number of 0 or less are never chosen, and
		// m_date then keeps its earlier value.
		int beforePeriodnumber = 0;
		List<RankProperty> rankPropertyList = Singleton<RankingManager>.Instance.GetRankProperty();

		// Keeps the ArcheryPoint entry with the highest period number, so its end date drives the
		// countdown.
		for(int i = 0; i < rankPropertyList.Count; i++)
		{
			if(rankPropertyList[i].rankType == TableHeader.Enum_RankingType.ArcheryPoint)
			{
				if(rankPropertyList[i].periodNumber > beforePeriodnumber)
				{
					m_rank = rankPropertyList[i];
					beforePeriodnumber = m_rank.periodNumber;
					m_date = new System.DateTime(m_rank.endDateTicks);
				}
			}
		}
	}

	void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		List<RankUserItem> rankList = Singleton<RankingManager>.Instance.GetRankData(TableHeader.Enum_RankingType.ArcheryPoint);

		// Also keeps the modulo below from dividing by zero.
		if(rankList.Count == 0)
		{
			return;
		}

		UIObjectRankChip chip = go.GetComponent<UIObjectRankChip>();

		if(chip == null)
		{
			return;
		}

		int index = 0;
		bool bIsLocal = false;

		// Indices wrap in both directions, so the list repeats. With 5 entries, realIndex -2 gives
		// 2, then (5 - 2) % 5 = 3; realIndex 7 gives 2.
		if(realIndex < 0)
		{
			index = -realIndex % rankList.Count;
			index = (rankList.Count - index) % rankList.Count;
		}
		else
		{
			index = realIndex % rankList.Count;
		}

		// Marks the row that belongs to the local player.
		if(Singleton<UserManager>.Instance.IsLocalPlayer(rankList[index].SessionID))
		{
			bIsLocal = true;
		}

		chip.Activate(rankList[index], index, bIsLocal);
	}

	[ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_PROPERTY, eMethodSequence.Third)]
	void OnRankProperties(Pack_RankProperty packet)
	{
		if(packet.errCode == ErrCode.Success)
		{
		}
		else if(packet.errCode == ErrCode.RankProperty_Same)
		{
		}
	}

	[ProtocolMethod(ProudNetInfo.GS_TO_C_ACK_RANK_RECORD, eMethodSequence.Third)]
	void OnRankRecords(Pack_RankRecord packet)
	{
		// Loading is hidden whatever the result code is.
		objLoading.SetActive(false);

		// Wait_More is handled like success and draws the data already held; replies for other
		// ranking types are ignored.
		if(packet.code == ErrCode.Success || packet.code == ErrCode.RankRecord_Request_Wait_More)
		{
			if(packet.rankType == TableHeader.Enum_RankingType.ArcheryPoint)
			{
				SetRanking();
			}
		}
	}
}
