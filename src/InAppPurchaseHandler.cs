using I2.Loc;
using NetworkCommon;
using TableHeader;

/// <summary>
/// The game's side of an in-app purchase: a paid product's receipt goes to the game server for
/// verification, a verified product is consumed (the consume's answer lets the buyer use it) and
/// the INAPP touch defence is released then. A purchase that fails, unless the user cancelled it,
/// or a verification the server refuses releases it and shows the purchase error.
/// </summary>
public class InAppPurchaseHandler : Singleton<InAppPurchaseHandler>
{
    public InAppPurchaseHandler()
    {
        InAppManager.OnPurchaseCompleteEvent += OnPurchaseComplete;
        InAppManager.OnConsumeCompleteEvent += OnConsumeComplete;
    }

    void OnPurchaseComplete(bool result, InAppManager.PurchasedProductInfo data, string error, bool is_canceled)
    {
        if (result)
        {
            Singleton<GameObjectNetworkFrame>.Instance.RequestPurchaseItem(GetStoreID(data.productID), data.receipt, data.purchaseKey);
            return;
        }
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.INAPP);
        if (!is_canceled)
            ShowPurchaseError();
    }

    [ProtocolMethod(ProudNetInfo.C_TO_GS_RES_PURCHASE_ITEM, eMethodSequence.First)]
    void OnPurchaseItemResult(Pack_PurchaseItems packet)
    {
        // Rows paid in game money are the buying panel's.
        if (!StaticUtil.IsIAP(packet.shopID))
            return;
        if (packet.errCode == ErrCode.Success)
        {
            InAppManager.Instance.ConsumeItem(TableManager.GetData<TableHeader_Store_New3>(TableManager.TableType.Store_New3, packet.shopID).ProductID);
            return;
        }
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.INAPP);
        ShowPurchaseError();
    }

    void OnConsumeComplete(string productId)
    {
        Singleton<PopupUI>.Instance.StopTouchDefence(PopupUI.TOUCH_DEFENCE_TYPE.INAPP);
    }

    /// <summary>
    /// The Store_New3 row the product is sold under.
    /// </summary>
    static int GetStoreID(string productId)
    {
        foreach (var row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader_Store_New3>())
        {
            if (row.Value.ProductID == productId)
                return row.Key;
        }
        return 0;
    }

    static void ShowPurchaseError()
    {
        PanelPopupMessage m = Singleton<PopupUI>.Instance.GetPanel<PanelPopupMessage>(typeof(PanelPopupMessage).Name);
        m.SetData(CommonDefines.MessageType.OK, LocalizationManager.GetTermTranslation("MessageBox_PurchaseError"));
        UIPopupPanelManager.PlayPopup(m);
    }
}
