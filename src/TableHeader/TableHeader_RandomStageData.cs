/*
 * One row of random stage data: a group, display settings, fees, experience rewards and matching
 * settings, all plain settable properties with no logic. The play rules that
 * TableHeader_PvPStageInfo_New3 keeps in the same row, such as RuleType, WinType and
 * RoundArrowCount, sit here in TableHeader_RandomStagePreset instead.
 */
namespace TableHeader {

	public class TableHeader_RandomStageData {






		public int      ID                      { get; set; } // <key>

		public int		GroupID                 { get; set; }

		public int		DisplayDataID			{ get; set; } // <table id="DisplayData">
		public int		DisplayOrder			{ get; set; }

		public string	ExposureRule			{ get; set; }
		public string	LabelDisplayName		{ get; set; }
		public string	EmblemIconName			{ get; set; }
		public string	BGIconName				{ get; set; }
		public int	IsGoldFrame				{ get; set; }


		public int		EntryFee				{ get; set; }
		public int		RentFee					{ get; set; }

		public int		WinnerExp				{ get; set; }
		public int		LoserExp				{ get; set; }
		public int		DrawExp					{ get; set; }

		/// <summary>
		/// These matching columns have the same names and types as in
		/// TableHeader_PvPStageInfo_New3, except that LogicIDs is absent.
		/// </summary>
		public int		FindPersonLimitSec				{ get; set; }
		public int		FindPersonLimitSecForWhole		{ get; set; }
		public Enum_PlayHistoryType HistoryType { get; set; }
		public int		MinPlayersOnline				{ get; set; }
		public int		RangeForMinPlayersOnline		{ get; set; }
		public int		LimitMatchingSearchCnt			{ get; set; }
		public float	PlayerMatchWinningRateGap		{ get; set; }
		public float	PlayerDefaultWinningRate		{ get; set; }
		public int		AdjustStreakOffsetGroupID		{ get; set; }

		public int IsFriendChallenge { get; set; }
		public int ABTest { get; set; }
	}



}
