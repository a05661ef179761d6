namespace TableHeader {

	

	/// <summary>
	/// Settings for the dormant-user group: dates, push cutoff and the fake request count.
	/// </summary>
	public class TableHeader_SleepUserManagement {






		public int      ID						{ get; set; } // <key>

		/// <summary>
		/// Dates are stored as strings, so they are parsed before comparing.
		/// </summary>
		public string	GroupStartTime			{ get; set; } // 그룹 시작일
		public string	GroupEndTime			{ get; set; } // 그룹 종료일
		public string	SleepUserPushLimitTime	{ get; set; } // 휴면 유저에게 push 보낼 기준일
		public int		FakeRequestLimitCnt		{ get; set; } // 휴면 유저에게 보내야 되는 가짜 요청 횟수

		/// <summary>
		/// The reward is paid only when this is above 1, so a value of 1 pays nothing.
		/// </summary>
		public int 		SleepUserRewardCoin		{ get; set; } // 휴면복귀 보상 재화 지급. 값이 1보다 크면 지급 처리.


	}




}
