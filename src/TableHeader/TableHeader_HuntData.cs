/*
 * Holds one hunt stage row: field id, stamina cost, a rule type id and a total score goal. It then
 * holds three target slots, each with an id, a count and two description strings, followed by
 * guide, reward and exp values.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_HuntData
	{

		public TableHeader_HuntData()
		{
		}
		public int ID { get; set; }
		public int FieldID { get; set; }
		public int DecStaminaCnt { get; set; }
		public int IngameRuleTypeID { get; set; }
		public int ClearTotalScore { get; set; }
		public string TotalScoreMissionDesc { get; set; }
		public string TotalScoreSimpleDesc { get; set; }
		public int ClearTarget1ID { get; set; }
		public int ClearTarget1cnt { get; set; }
		public string Target1MissionDesc { get; set; }
		public string Target1SimpleDesc { get; set; }
		/// <summary>
		/// Target slots 2 and 3 follow the same layout of id, count, mission text and simple text,
		/// and an unused slot reads as 0 and null.
		/// </summary>
		public int ClearTarget2ID { get; set; }
		public int ClearTarget2cnt { get; set; }
		public string Target2MissionDesc { get; set; }
		public string Target2SimpleDesc { get; set; }
		public int ClearTarget3ID { get; set; }
		public int ClearTarget3cnt { get; set; }
		public string Target3MissionDesc { get; set; }
		public string Target3SimpleDesc { get; set; }

		public string UIGuideTargetShapeID { get; set; }
		public int RewardType { get; set; }
		public int RewardCnt { get; set; }
		public int  Exp { get; set; }
	}
}
