namespace TableHeader {




	/// <summary>
	/// One match-stage row: entry and rent fees, experience per outcome, play rules, timeouts and
	/// the matchmaking and AI settings used for that stage.
	/// </summary>
	public class TableHeader_PvPStageInfo_New {






		public int      ID                      { get; set; } // <key>

		public int		FieldDataID		        { get; set; } // <table id="FieldData">
		/// <summary>
		/// 연결된 DisplayData 아이디
		/// </summary>
		public int		DisplayDataID			{ get; set; } // <table id="DisplayData">

		public int		JackpotIndex			{ get; set; }		// 잭팟 시 증감에 들어가는 요소

		/// <summary>
		/// The Positive rule means the table check expects zero or more here; the same holds for
		/// RentFee and the three Exp columns.
		/// </summary>
		public int		EntryFee				{ get; set; }		// <ref rule="Positive">입장시 필요한 돈</ref>
		public int		RentFee					{ get; set; }		// <ref rule="Positive">눈치보기 시 소모되는 돈</ref>


		public int		WinnerExp				{ get; set; }		// <ref rule="Positive">승리 시 획득할 숙련도</ref>
		public int		LoserExp				{ get; set; }		// <ref rule="Positive">패배 시 획득할 숙련도</ref>
		public int		DrawExp					{ get; set; }		// <ref rule="Positive">무승부 시 획득할 숙련도</ref>

		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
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
		/// Several logic IDs packed into one string, so the game parses it before use.
		/// </summary>
		public string LogicIDs { get; set; }
		public Enum_PlayHistoryType HistoryType { get; set; }

		public int MinPlayersOnline { get; set; }
		public int RangeForMinPlayersOnline { get; set; }

		/// <summary>
		/// 한계 매칭 서치 횟수(세가지가모두채워져야접속) (테스트떄는    999999    로)
		/// </summary>
		public int LimitMatchingSearchCnt { get; set; }
		/// <summary>
		/// 승률 차이 기준(제한 매칭 서치 횟수가 넘어가야만 고려되는 값임)
		/// </summary>
		public float PlayerMatchWinningRateGap { get; set; }
		/// <summary>
		/// 초보자플레이어기본승률
		/// </summary>
		public float PlayerDefaultWinningRate { get; set; }

		/// <summary>
		/// Points to a group of streak-offset rows by ID rather than holding the offsets in this
		/// row.
		/// </summary>
		public int AdjustStreakOffsetGroupID { get; set; }

		/// <summary>
		/// 이함수는  (-值 || 0) 값이들어가면    AIDefaultAvgScor은 무시하고, 순위에기반한랭킹로직의 매칭점수를생성하게됨. (테스트떄는   999999    로)
		/// </summary>
		public int HardAIDefaultScore { get; set; }

		public int MaxTutorialAIMatchingCnt { get; set; }

		/// <summary>
		/// Kept as a string because it holds a range of shot times that has to be parsed.
		/// </summary>
		public string AIShotTimeRange { get; set; }

		/// <summary>
		/// AI_슈팅타임정렬오프셋값(복수로쏠때쏘는시간겹치지않게보정값)
		/// </summary>
		public int AIRushShotTimeOffset { get; set; }

		public short AIShootOffDefaultDistance { get; set; }
		public short MaxAIRushShotCount { get; set; }
	}


	/// <summary>
	/// Same columns as TableHeader_PvPStageInfo_New, with IsFriendChallenge and ABTest added at the
	/// end.
	/// </summary>
	public class TableHeader_PvPStageInfo_New2 {






		public int      ID                      { get; set; } // <key>

		public int		FieldDataID		        { get; set; } // <table id="FieldData">
		/// <summary>
		/// 연결된 DisplayData 아이디
		/// </summary>
		public int		DisplayDataID			{ get; set; } // <table id="DisplayData">

		public int		JackpotIndex			{ get; set; }		// 잭팟 시 증감에 들어가는 요소

		public int		EntryFee				{ get; set; }		// <ref rule="Positive">입장시 필요한 돈</ref>
		public int		RentFee					{ get; set; }		// <ref rule="Positive">눈치보기 시 소모되는 돈</ref>


		public int		WinnerExp				{ get; set; }		// <ref rule="Positive">승리 시 획득할 숙련도</ref>
		public int		LoserExp				{ get; set; }		// <ref rule="Positive">패배 시 획득할 숙련도</ref>
		public int		DrawExp					{ get; set; }		// <ref rule="Positive">무승부 시 획득할 숙련도</ref>

		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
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
		public string LogicIDs { get; set; }
		public Enum_PlayHistoryType HistoryType { get; set; }

		public int MinPlayersOnline { get; set; }
		public int RangeForMinPlayersOnline { get; set; }

		/// <summary>
		/// 한계 매칭 서치 횟수(세가지가모두채워져야접속) (테스트떄는    999999    로)
		/// </summary>
		public int LimitMatchingSearchCnt { get; set; }
		/// <summary>
		/// 승률 차이 기준(제한 매칭 서치 횟수가 넘어가야만 고려되는 값임)
		/// </summary>
		public float PlayerMatchWinningRateGap { get; set; }
		/// <summary>
		/// 초보자플레이어기본승률
		/// </summary>
		public float PlayerDefaultWinningRate { get; set; }

		public int AdjustStreakOffsetGroupID { get; set; }

		/// <summary>
		/// 이함수는  (-值 || 0) 값이들어가면    AIDefaultAvgScor은 무시하고, 순위에기반한랭킹로직의 매칭점수를생성하게됨. (테스트떄는   999999    로)
		/// </summary>
		public int HardAIDefaultScore { get; set; }

		public int MaxTutorialAIMatchingCnt { get; set; }

		public string AIShotTimeRange { get; set; }

		/// <summary>
		/// AI_슈팅타임정렬오프셋값(복수로쏠때쏘는시간겹치지않게보정값)
		/// </summary>
		public int AIRushShotTimeOffset { get; set; }

		public short AIShootOffDefaultDistance { get; set; }
		public short MaxAIRushShotCount { get; set; }

		/// <summary>
		/// Stored as an int flag, not a bool, like the other flag columns in these tables.
		/// </summary>
		public int IsFriendChallenge { get; set; }
		public int ABTest { get; set; }
	}


	/// <summary>
	/// Same as TableHeader_PvPStageInfo_New2, plus FindPersonLimitSecForWhole next to
	/// FindPersonLimitSec.
	/// </summary>
	public class TableHeader_PvPStageInfo_New3 {






		public int      ID                      { get; set; } // <key>

		public int		FieldDataID		        { get; set; } // <table id="FieldData">
		/// <summary>
		/// 연결된 DisplayData 아이디
		/// </summary>
		public int		DisplayDataID			{ get; set; } // <table id="DisplayData">

		public int		JackpotIndex			{ get; set; }		// 잭팟 시 증감에 들어가는 요소

		public int		EntryFee				{ get; set; }		// <ref rule="Positive">입장시 필요한 돈</ref>
		public int		RentFee					{ get; set; }		// <ref rule="Positive">눈치보기 시 소모되는 돈</ref>


		public int		WinnerExp				{ get; set; }		// <ref rule="Positive">승리 시 획득할 숙련도</ref>
		public int		LoserExp				{ get; set; }		// <ref rule="Positive">패배 시 획득할 숙련도</ref>
		public int		DrawExp					{ get; set; }		// <ref rule="Positive">무승부 시 획득할 숙련도</ref>

		public Enum_PlayRuleType RuleType { get; set; }
		public Enum_PvPWinType WinType { get; set; }
		public Enum_ScoreAddType ScoreType { get; set; }
		public Enum_DrawType DrawType { get; set; }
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
		/// A second search time limit that sits beside FindPersonLimitSec; both columns are kept in
		/// the row.
		/// </summary>
		public int FindPersonLimitSecForWhole { get; set; }
		public string LogicIDs { get; set; }
		public Enum_PlayHistoryType HistoryType { get; set; }

		public int MinPlayersOnline { get; set; }
		public int RangeForMinPlayersOnline { get; set; }

		/// <summary>
		/// 한계 매칭 서치 횟수(세가지가모두채워져야접속) (테스트떄는    999999    로)
		/// </summary>
		public int LimitMatchingSearchCnt { get; set; }
		/// <summary>
		/// 승률 차이 기준(제한 매칭 서치 횟수가 넘어가야만 고려되는 값임)
		/// </summary>
		public float PlayerMatchWinningRateGap { get; set; }
		/// <summary>
		/// 초보자플레이어기본승률
		/// </summary>
		public float PlayerDefaultWinningRate { get; set; }

		public int AdjustStreakOffsetGroupID { get; set; }

		/// <summary>
		/// 이함수는  (-值 || 0) 값이들어가면    AIDefaultAvgScor은 무시하고, 순위에기반한랭킹로직의 매칭점수를생성하게됨. (테스트떄는   999999    로)
		/// </summary>
		public int HardAIDefaultScore { get; set; }

		public int MaxTutorialAIMatchingCnt { get; set; }

		public string AIShotTimeRange { get; set; }

		/// <summary>
		/// AI_슈팅타임정렬오프셋값(복수로쏠때쏘는시간겹치지않게보정값)
		/// </summary>
		public int AIRushShotTimeOffset { get; set; }

		public short AIShootOffDefaultDistance { get; set; }
		public short MaxAIRushShotCount { get; set; }

		public int IsFriendChallenge { get; set; }
		public int ABTest { get; set; }
	}








}
