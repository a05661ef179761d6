/*
 * Holds one bingo stage preset row as plain auto-properties, with no logic, validation or
 * cross-field checks. Its public parameterless constructor and public setters let an instance be
 * created empty and then filled one property at a time.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_BingoStagePreset
	{
		public TableHeader_BingoStagePreset()
		{
		}
		public int ID { get; set; }
		public int GroupID { get; set; }
		public int FieldID { get; set; }
		/// <summary>
		/// TargetPos and TargetRot keep their text as given; nothing here parses it into a position
		/// or rotation.
		/// </summary>
		public string TargetPos { get; set; }
		public string TargetRot { get; set; }
		public string MinVersionInfo { get; set; }
		public int SelectProb { get; set; }
		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
		public int TurnTimeOutSec { get; set; }
		public int RoundTimeoutSec { get; set; }
		public int SetCount { get; set; }
		public Enum_TurnType TurnType { get; set; }
		public int RoundArrowCount { get; set; }		
	}
}
