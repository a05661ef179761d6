/*
 * One preset row, tied by GroupID to RandomStageData, that gives a field ID, a selection value and
 * the play rules for that preset.
 */
namespace TableHeader {

	public class TableHeader_RandomStagePreset {





		public int      ID                      { get; set; } // <key> 그룹 ID + preset ID
		public int		GroupID					{ get; set; } // <table id="RandomStageData">

		public int		FieldID					{ get; set; } // <table id="FieldData">
		public string	MinVersionInfo			{ get; set; }
		public int		SelectProb				{ get; set; }
		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
		/// <summary>
		/// Spelled TurnTimeOutSec here but TurnTimeoutSec in the PvPStageInfo headers, so code that
		/// reads both must use each spelling as it stands.
		/// </summary>
		public int TurnTimeOutSec { get; set; }
		public int RoundTimeoutSec { get; set; }
		public int SetCount { get; set; }
		public Enum_TurnType TurnType { get; set; }
		public int RoundArrowCount { get; set; }
	}




}
