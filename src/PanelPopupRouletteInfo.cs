using UnityEngine;

/// <summary>
/// Explains the free or the premium roulette.
/// </summary>
public class PanelPopupRouletteInfo : UIPopupPanel
{
    [SerializeField] GameObject objFreeInfo = null;
    [SerializeField] GameObject objGoldInfo = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = btn => Out();
    }

    public void SetData(bool isFree)
    {
        objFreeInfo.SetActive(isFree);
        objGoldInfo.SetActive(!isFree);
    }
}
