/*
 * Holds one row with a description, several counts, an icon id and four reward columns, with no
 * logic.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_DetailInfoAndReward
	{
		public TableHeader_DetailInfoAndReward()
		{
		}
		public int ID { get; set; }
		public string Description { get; set; }
		public string LevelCover { get; set; }
		public int GapValue { get; set; }
		public int SubGroupCount { get; set; }
		public int CalcUserCount { get; set; }
		public string RankingIconImgID { get; set; }
		/// <summary>
		/// The four reward columns are strings, and their contents are stored without parsing.
		/// </summary>
		public string Reward1 { get; set; }
		public string Reward2 { get; set; }
		public string Reward3 { get; set; }
		public string Reward4 { get; set; }
	}
}
