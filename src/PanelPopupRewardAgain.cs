using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the reward a video gave, and offers another video of that type while its period reward
/// is available again.
/// </summary>
public class PanelPopupRewardAgain : UIPopupPanel
{
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject btnAgain = null;
    [SerializeField] GameObject btnClose = null;

    PeriodRewardManager.RewardType m_type;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnAgain).onClick = OnClickBtn;
        UIEventListener.Get(btnClose).onClick = OnClickBtn;
    }

    public void SetData(PeriodRewardManager.RewardType type)
    {
        m_type = type;
        labelReward.text = UIObjectRouletteReward.GetRewardText(PeriodRewardManager.GetRewardCenter(type).RewardID);
        btnAgain.SetActive(Singleton<PeriodRewardManager>.Instance.IsAvailable(type));
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        Out();
        if (btn == btnAgain)
            FyberManager.ShowFyberVideo(m_type, default(KeyValuePair<GameObject, int>));
    }
}
