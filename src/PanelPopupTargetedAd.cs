using I2.Loc;
using UnityEngine;

/// <summary>
/// Asks the user's consent to targeted ads in the context that needs it ("offerwall" or
/// "video_ad"); the answer is recorded and sent to the server, whose reply resumes that context.
/// </summary>
public class PanelPopupTargetedAd : UIPopupPanel
{
    [SerializeField] UILabel labelMessage = null;
    [SerializeField] GameObject btnYes = null;
    [SerializeField] GameObject btnNo = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnYes).onClick = OnClickBtn;
        UIEventListener.Get(btnNo).onClick = OnClickBtn;
    }

    public void SetPopupContext(string context)
    {
        Singleton<GlobalData>.Instance.show_policy_type = context == "offerwall" ? GlobalData.ShowPolicyType.Offerwall : GlobalData.ShowPolicyType.Ad;
        labelMessage.text = LocalizationManager.GetTermTranslation("ConsentTargetedAd_" + context);
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        Singleton<GlobalData>.Instance.privacy_policy = btn == btnYes ? 2 : 1;
        Out();
        Singleton<GameObjectNetworkFrame>.Instance.RequestPrivacyPolicyUpdate(Singleton<GlobalData>.Instance.privacy_policy);
    }
}
