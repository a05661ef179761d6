/*
 * When the popup opens, it fills the reward text and shows either the receive button or the shop
 * button, following GlobalData's first-purchase flag. Receiving sends a request and waits. The
 * server's reply either closes the popup or puts the button back. The shop and close buttons only
 * close the popup, and the shop button also opens the shop.
 */
using I2.Loc;
using NetworkCommon;
using TableHeader;
using UnityEngine;

/// <summary>
/// The first-purchase reward (the FirstPurchaseRewardID config's Reward row): received here once
/// the first purchase is made, else the shop's cash category is offered.
/// </summary>
public class PanelPopupFirstPurchase : UINetPopupPanel
{
    [SerializeField] UILabel labelReward = null;
    [SerializeField] GameObject btnReceive = null;
    [SerializeField] GameObject btnShop = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnReceive).onClick = OnClickBtn;
        UIEventListener.Get(btnShop).onClick = OnClickBtn;
        UIEventListener.Get(btnClose).onClick = OnClickBtn;
    }

    protected override void OnIn(bool isFirstCall)
    {
        base.OnIn(isFirstCall);
        // The localized term gets the chip amount as {0} and the cash amount as {1}.
        TableHeader_Reward reward = TableManager.GetData<TableHeader_Reward>(TableManager.TableType.Reward, Singleton<TableManager>.Instance.GetConfigValue<int>("FirstPurchaseRewardID"));
        labelReward.text = string.Format(LocalizationManager.GetTermTranslation("FirstPurchase/Reward"), reward.Chip, reward.Cash);
        // Exactly one of the two buttons is shown, since they take opposite values of the same
        // flag.
        btnReceive.SetActive(Singleton<GlobalData>.Instance.HaveFristPurchaseReward);
        btnShop.SetActive(!Singleton<GlobalData>.Instance.HaveFristPurchaseReward);
    }

    void OnClickBtn(GameObject btn)
    {
        MonoSingleton<SoundManager>.Instance.PlayBtnSE(btn);
        if (btn == btnReceive)
        {
            // The button is hidden at once so a second tap cannot send another request while the
            // reply is pending. A failed reply shows it again.
            btnReceive.SetActive(false);
            Singleton<GameObjectNetworkFrame>.Instance.RequestRecvFirstPurchaseReward();
        }
        else if (btn == btnShop)
        {
            Out();
            Singleton<PopupUI>.Instance.GetPanel<PanelPopupShop>("PanelShopBack").Show(Enum_ShopCategoryType.Cash, false);
        }
        else
        {
            Out();
        }
    }

    /// <summary>
    /// Marked Third, so it runs after any First handlers registered for the same reply id.
    /// </summary>
    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_RECV_FIRST_PURCHASE_REWARD, eMethodSequence.Third)]
    void OnRecvFirstPurchaseReward(Pack_RecvFirstPurchaseRewardResult packet)
    {
        if (packet.code == ErrCode.Success)
            Out();
        else
            btnReceive.SetActive(Singleton<GlobalData>.Instance.HaveFristPurchaseReward);
    }
}
