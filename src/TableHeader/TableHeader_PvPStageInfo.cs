/*
 * Holds one PvP stage row as plain properties: field and display ids, fees, experience per
 * outcome, play rule enums, score bounds, timeouts, AI values and matchmaking values.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_PvPStageInfo
	{

		public TableHeader_PvPStageInfo()
		{
		}
		public int ID { get; set; }
		/// <summary>
		/// FieldDataID and DisplayDataID are plain ints, and nothing here checks that a matching
		/// row exists.
		/// </summary>
		public int FieldDataID { get; set; }
		public int DisplayDataID { get; set; }
		public int JackpotIndex { get; set; }
		public int EntryFee { get; set; }
		public int RentFee { get; set; }
		public int WinnerExp { get; set; }
		public int LoserExp { get; set; }
		public int DrawExp { get; set; }
		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
		/// <summary>
		/// StartScore and EndScore are set independently, and this class keeps no ordering between
		/// them.
		/// </summary>
		public int StartScore { get; set; }
		public int EndScore { get; set; }
		public int TurnTimeoutSec { get; set; }
		public int RoundTimeoutSec { get; set; }
		public int SetCount { get; set; }
		public Enum_TurnType TurnType { get; set; }
		public int RoundArrowCount { get; set; }
		public int AIDefaultAvgScore { get; set; }
		public int AILevelGap { get; set; }
		public int FindPersonLimitSec { get; set; }
		/// <summary>
		/// LogicIDs stays one unparsed string.
		/// </summary>
		public string LogicIDs { get; set; }
		public Enum_PlayHistoryType HistoryType { get; set; }
		public int MinPlayersOnline { get; set; }
		public int RangeForMinPlayersOnline { get; set; }


	}
}
