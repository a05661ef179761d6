using NetworkCommon;
using UnityEngine;

/// <summary>
/// One line of a ranking list: rank, nickname and score, with the local player's mark.
/// </summary>
public class UIObjectRankChip : MonoBehaviour
{
    [SerializeField] UILabel labelRank = null;
    [SerializeField] UILabel labelName = null;
    [SerializeField] UILabel labelScore = null;
    [SerializeField] GameObject objLocal = null;

    /// <summary>
    /// Shows the user at list index (rank index + 1).
    /// </summary>
    public void Activate(RankUserItem item, int index, bool isLocal)
    {
        labelRank.text = (index + 1).ToString();
        labelName.text = item.NickName;
        labelScore.text = item.Score.ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
        objLocal.SetActive(isLocal);
    }
}
