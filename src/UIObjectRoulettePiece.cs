using System.Collections.Generic;
using TableHeader;
using UnityEngine;

/// <summary>
/// The pieces of a roulette wheel: laid out around the board from its angle, each showing the
/// prize of one of the wheel's RoulettePannel rows, the won one marked.
/// </summary>
public class UIObjectRoulettePiece : MonoBehaviour
{
    [SerializeField] Transform[] pieces = null;
    [SerializeField] UILabel[] labelPieces = null;
    [SerializeField] GameObject[] objWins = null;

    int[] m_rewardIds = new int[0];

    /// <summary>
    /// Turns each piece to its place on the board: the board's angle plus an equal share of the
    /// circle per piece.
    /// </summary>
    public void SetPieces(float angle)
    {
        for (int i = 0; i < pieces.Length; i++)
            pieces[i].localEulerAngles = new Vector3(0f, 0f, angle + i * 360f / pieces.Length);
    }

    /// <summary>
    /// Puts the prizes of the roulette row's panels (PannelIDs, '/'-separated) on the pieces.
    /// </summary>
    public void SetPieceItems(TableHeader_Roulette data, float angle)
    {
        string[] ids = data.PannelIDs.Split('/');
        List<int> rewardIds = new List<int>();
        for (int i = 0; i < pieces.Length && i < ids.Length; i++)
        {
            TableHeader_RoulettePannel pannel = TableManager.GetData<TableHeader_RoulettePannel>(TableManager.TableType.RoulettePannel, int.Parse(ids[i]));
            rewardIds.Add(pannel.RewardID);
            labelPieces[i].text = UIObjectRouletteReward.GetRewardText(pannel.RewardID);
            objWins[i].SetActive(false);
        }
        m_rewardIds = rewardIds.ToArray();
        SetPieces(angle);
    }

    /// <summary>
    /// Marks the piece that holds the won reward.
    /// </summary>
    public void SetRewardPiece(int rewardId, float angle)
    {
        int won = System.Array.IndexOf(m_rewardIds, rewardId);
        for (int i = 0; i < m_rewardIds.Length; i++)
            objWins[i].SetActive(i == won);
        SetPieces(angle);
    }
}
