using I2.Loc;
using TableHeader;
using UnityEngine;

/// <summary>
/// The shop, opened on one category; with a fixed category its tabs are hidden.
/// </summary>
public class PanelPopupShop : UIPopupPanel
{
    [SerializeField] UILabel labelCategory = null;
    [SerializeField] GameObject objTabs = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = btn => Out();
    }

    public void Show(Enum_ShopCategoryType category, bool isFixedCategory)
    {
        labelCategory.text = LocalizationManager.GetTermTranslation("Shop/" + category);
        objTabs.SetActive(!isFixedCategory);
        UIPopupPanelManager.PlayPopup(this);
    }
}
