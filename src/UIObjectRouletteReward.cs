/*
 * Turns a Reward row into one line of text, used here for the won reward and by the roulette
 * pieces through the static GetRewardText. Each nonzero amount and each listed item becomes a
 * localized part, and the parts are joined with " + ".
 */
using System.Collections.Generic;
using I2.Loc;
using TableHeader;
using UnityEngine;

/// <summary>
/// Shows the reward a spin won.
/// </summary>
public class UIObjectRouletteReward : MonoBehaviour
{
    [SerializeField] GameObject objReward = null;
    [SerializeField] UILabel labelReward = null;

    public void SetData(int rewardId)
    {
        labelReward.text = GetRewardText(rewardId);
        objReward.SetActive(true);
    }

    public void Clear()
    {
        labelReward.text = string.Empty;
        objReward.SetActive(false);
    }

    /// <summary>
    /// What a Reward row gives, e.g. "1,000 Chips + Arrow Pack x3".
    /// </summary>
    public static string GetRewardText(int rewardId)
    {
        TableHeader_Reward reward = TableManager.GetData<TableHeader_Reward>(TableManager.TableType.Reward, rewardId);
        // An unknown reward id shows nothing instead of failing.
        if (reward == null)
            return string.Empty;
        List<string> parts = new List<string>();
        if (reward.Chip > 0)
            parts.Add(string.Format(LocalizationManager.GetTermTranslation("Common/Chip"), reward.Chip.ToString("N0", System.Globalization.CultureInfo.InvariantCulture)));
        if (reward.Cash > 0)
            parts.Add(string.Format(LocalizationManager.GetTermTranslation("Common/Cash"), reward.Cash));
        if (reward.Stamina > 0)
            parts.Add(string.Format(LocalizationManager.GetTermTranslation("Common/Stamina"), reward.Stamina));
        if (!string.IsNullOrEmpty(reward.ItemTableIDandCounts))
        {
            // ItemTableIDandCounts holds id:count pairs separated by '/', so "5:3/7:1" gives two
            // item parts.
            foreach (string pair in reward.ItemTableIDandCounts.Split('/'))
            {
                string[] idAndCount = pair.Split(':');
                TableHeader_ItemBase item = Singleton<TableManager>.Instance.GetItemData(int.Parse(idAndCount[0]));
                // An item with no ItemBase row shows its raw id. Otherwise it shows the translated
                // display name, or the name term itself when no translation comes back.
                string name = item == null ? idAndCount[0] : LocalizationManager.GetTermTranslation(item.ItemDisplayName) ?? item.ItemDisplayName;
                parts.Add(string.Format(LocalizationManager.GetTermTranslation("Common/Item"), name, idAndCount[1]));
            }
        }
        // A row with no positive amount and no items gives an empty string.
        return string.Join(" + ", parts);
    }
}
