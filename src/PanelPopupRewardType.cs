using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Offers, after the free chips, a video that gives the FreeChipVideo reward; its period reward
/// is claimed when the video has been watched.
/// </summary>
public class PanelPopupRewardType : UIPopupPanel
{
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject btnVideo = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnVideo).onClick = OnClickBtn;
        UIEventListener.Get(btnClose).onClick = OnClickBtn;
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        labelReward.text = UIObjectRouletteReward.GetRewardText(PeriodRewardManager.GetRewardCenter(PeriodRewardManager.RewardType.FreeChipVideo).RewardID);
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        Out();
        if (btn == btnVideo)
            FyberManager.ShowFyberVideo(PeriodRewardManager.RewardType.FreeChipVideo, default(KeyValuePair<GameObject, int>));
    }
}
