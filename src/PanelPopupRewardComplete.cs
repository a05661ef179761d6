using TableHeader;
using UnityEngine;

/// <summary>
/// Shows the reward of the progressive video step just completed.
/// </summary>
public class PanelPopupRewardComplete : UIPopupPanel
{
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject btnOK = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnOK).onClick = btn => Out();
    }

    /// <summary>
    /// The step just completed is the one before the step to watch next (GlobalData.SequenceID).
    /// </summary>
    public void SetData(PeriodRewardManager.RewardType type)
    {
        TableHeader_ProgressiveVideoAds step = TableManager.GetData<TableHeader_ProgressiveVideoAds>(TableManager.TableType.ProgressiveVideoAds, Singleton<GlobalData>.Instance.SequenceID());
        labelReward.text = step == null ? string.Empty : UIObjectRouletteReward.GetRewardText(step.RewardID);
    }
}
