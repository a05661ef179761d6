/*
 * Looks up the RewardCenter row for the given period reward type and shows its reward as text. The
 * close button plays its sound and closes the popup.
 */
using UnityEngine;

/// <summary>
/// Shows the reward a video gave.
/// </summary>
public class PanelPopupRewardAgain : UIPopupPanel
{
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = OnClickBtn;
    }

    public void SetData(PeriodRewardManager.RewardType type)
    {
        // The type is mapped to its RewardCenter row first, and then that row's RewardID picks the
        // reward text.
        labelReward.text = UIObjectRouletteReward.GetRewardText(PeriodRewardManager.GetRewardCenter(type).RewardID);
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        Out();
    }
}
