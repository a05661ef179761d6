using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The level-up popup that also shows the items the levels gained unlock.
/// </summary>
public class PanelPopupLevelupUnlock : PanelPopupLevelup
{
    [SerializeField] UILabel labelItems = null;

    public new void SetData(int prevLevel)
    {
        base.SetData(prevLevel);
        List<string> names = new List<string>();
        foreach (int id in Singleton<GlobalData>.Instance.GetUnlockItemList())
            names.Add(LocalizationManager.GetTermTranslation(Singleton<TableManager>.Instance.GetItemData(id).ItemDisplayName));
        labelItems.text = string.Join(", ", names);
    }
}
