using I2.Loc;
using TableHeader;
using UnityEngine;

/// <summary>
/// Tells the user that this version of the app can't take part in a ranking: an update is needed.
/// </summary>
public class PanelPopupNewVersion : UIPopupPanel
{
    [SerializeField] UILabel labelMessage = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = btn => Out();
    }

    public void SetData(Enum_RankingType type)
    {
        labelMessage.text = LocalizationManager.GetTermTranslation("NewVersion/" + type);
    }
}
