using System.Collections.Generic;
using TableHeader;
using UnityEngine;

/// <summary>
/// One stage of the stage list: its name, fee and reward. The item is activated while it shows a
/// stage, and selected while it is the centred item of the list, which it tells the parent object
/// (OnCheckBtnState). Selected, a stage the user's chips don't pay for offers a free-play video
/// while the mode's free-play reward is available.
/// </summary>
public class UIObjectPvPStageItem : MonoBehaviour
{
    [SerializeField] UILabel labelName = null;
    [SerializeField] UILabel labelFee = null;
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject objSelected = null;
    [SerializeField] GameObject btnVideo = null;

    static Transform s_parent;
    static GameObject s_target;

    int m_id;
    int m_fee;
    bool m_isActivated;
    bool m_isSelected;

    /// <summary>
    /// The list view whose centred item is selected, and the object told of it (null, null when
    /// no list is shown).
    /// </summary>
    public static void SetParentTransform(Transform parent, GameObject target)
    {
        s_parent = parent;
        s_target = target;
    }

    void Awake()
    {
        UIEventListener.Get(btnVideo).onClick = OnClickVideo;
    }

    void Update()
    {
        if (s_parent == null || !m_isActivated || transform.parent.parent != s_parent)
            return;
        bool isCentred = transform.parent.GetComponent<CustomUIWrapContent>().GetCenterItem() == gameObject;
        if (isCentred && !m_isSelected)
            ChangeState(true);
        else if (!isCentred && m_isSelected)
            SetSelected(false);
    }

    public void Activate(TableHeader_PvPStageInfo_New3 data)
    {
        Activate(data.ID, data.DisplayDataID, TableManager.GetRentFee(data) + TableManager.GetEntryFee(data), TableManager.GetRewardChip(data));
    }

    public void Activate(TableHeader_RandomStageData data)
    {
        Activate(data.ID, data.DisplayDataID, TableManager.GetRentFee(data) + TableManager.GetEntryFee(data), TableManager.GetRewardChip(data));
    }

    public void Activate(TableHeader_BingoStageData data)
    {
        Activate(data.ID, data.DisplayDataID, TableManager.GetRentFee(data) + TableManager.GetEntryFee(data), TableManager.GetRewardChip(data));
    }

    void Activate(int id, int displayDataID, int fee, int reward)
    {
        m_id = id;
        m_fee = fee;
        m_isActivated = true;
        TableHeader_PvPStageDisplayData display = TableManager.GetData<TableHeader_PvPStageDisplayData>(TableManager.TableType.PvPStageDisplayData, displayDataID);
        labelName.text = display != null ? display.StageDisplayName : id.ToString();
        labelFee.text = fee.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        labelReward.text = reward.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        SetSelected(m_isSelected);
    }

    public void Clear()
    {
        m_id = 0;
        m_isActivated = false;
        SetSelected(false);
        labelName.text = labelFee.text = labelReward.text = string.Empty;
    }

    public int GetID()
    {
        return m_id;
    }

    public bool IsSelected()
    {
        return m_isSelected;
    }

    public bool IsActivated()
    {
        return m_isActivated;
    }

    /// <summary>
    /// Selects the item (it is the centred one) and tells the parent object; unselected, a stage
    /// item is brought to the centre, where it is selected in turn.
    /// </summary>
    public void ChangeState(bool isSelected)
    {
        SetSelected(isSelected);
        if (isSelected && s_target != null)
            s_target.SendMessage("OnCheckBtnState", this);
        else if (!isSelected && m_isActivated)
            GetComponentInParent<UICenterOnChild>().CenterOn(transform);
    }

    void SetSelected(bool isSelected)
    {
        m_isSelected = isSelected;
        objSelected.SetActive(isSelected);
        // Only the centred stage offers the video: the stage it plays must still be the centred
        // one when its field download ends, or nothing plays it or releases the touch block.
        btnVideo.SetActive(isSelected && m_isActivated && Singleton<UserManager>.Instance.LocalUser.playerData.Chip < m_fee
            && Singleton<PeriodRewardManager>.Instance.IsAvailable(VideoType()));
    }

    static PeriodRewardManager.RewardType VideoType()
    {
        switch (Singleton<GlobalData>.Instance.game_mode)
        {
            case CommonDefines.GameMode.PvP_ShootingRace: return PeriodRewardManager.RewardType.VideoAd_FreeRush;
            case CommonDefines.GameMode.PvP_Bingo: return PeriodRewardManager.RewardType.VideoAd_FreeBingo;
            default: return PeriodRewardManager.RewardType.VideoAd_FreeClassic;
        }
    }

    /// <summary>
    /// The free-play video: played at once when the user has answered the targeted-ad consent
    /// (music down and touches blocked until it ends), else the consent is asked first and the
    /// video kept for the answer.
    /// </summary>
    void OnClickVideo(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        KeyValuePair<GameObject, int> target = new KeyValuePair<GameObject, int>(s_target, m_id);
        if (Singleton<GlobalData>.Instance.ShowTargerAdPopup())
        {
            Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_type = VideoType();
            Singleton<GlobalData>.Instance.privacy_policy_pvp_stage_callback = target;
            PanelPopupTargetedAd popup = Singleton<PopupUI>.Instance.GetPanel<PanelPopupTargetedAd>("PanelPopupTargetedAd");
            popup.SetPopupContext("video_ad");
            UIPopupPanelManager.PlayPopup(popup);
            return;
        }
        MonoSingleton<SoundManager>.Instance.GetSourceBGM.volume = 0f;
        Singleton<PopupUI>.Instance.PlayTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.MANUAL);
        FyberManager.ShowFyberVideo(VideoType(), target);
    }
}
