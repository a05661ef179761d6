/*
 * Formats the previous and current level into the localized LevelUp term and plays the level-up
 * sound. The close button only closes the popup.
 */
using I2.Loc;
using UnityEngine;

/// <summary>
/// The level-up popup: the level before and the level now.
/// </summary>
public class PanelPopupLevelup : UIPopupPanel
{
    [SerializeField] UILabel labelLevel = null;
    [SerializeField] GameObject btnClose = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        UIEventListener.Get(btnClose).onClick = btn => Out();
    }

    public void SetData(int prevLevel)
    {
        // The current level is read from the local user, so SetData must be called once that data
        // holds the new level. The term gets the old level as {0} and the new one as {1}.
        labelLevel.text = string.Format(LocalizationManager.GetTermTranslation("LevelUp"), prevLevel, Singleton<UserManager>.Instance.LocalUser.playerData.Level);
        MonoSingleton<SoundManager>.Instance.PlaySE(AttachedSoundData.UI_LEVELUP);
    }
}
