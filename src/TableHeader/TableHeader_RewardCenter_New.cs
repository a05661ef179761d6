namespace TableHeader {
	/// <summary>
	/// Same as TableHeader_RewardCenter, plus EventRewardID.
	/// </summary>
	public class TableHeader_RewardCenter_New {









		public int      ID                      { get; set; } // <key> 보상센터 아이디
		//  0: 인박스, 
		//  2: 우편(일반우편), 3: 우편(닉네임변경), 4: 우편(디바이스계정이동), 5: 우편(구버젼복구), 6: 우편(구버젼보상), 
		//  7 : 조각모음보상
		//  8: 보상상자(한 보상만 지급), 
		//  9: 보상상자(1개 선택보상), 10: 보상상자(여러보상지급), 
		// 11: 레벨달성, 12: 레벨달성옵션, 
		// 13: 출석보상, 
		// 14: 실시간보상
		// 99 : 같은 아이디에 이벤트 보상 추가?
		public Enum_Periodic_RewardType CenterType { get; set; }

		public string	PeriodTime		{ get; set; } // ex. 1~20170428#20170428_001000~20170428_240000

		/// <summary>
		/// For level rewards this column holds the level, not a Reward ID.
		/// </summary>
		public int		RewardID		{ get; set; } // 우편과 레벨달성을 제외하고는 Reward 아이디로 기입
		// Mail, 	   우편내용 조회 시 받는사람의 닉네임을 {0}로 치환하므로 ID순대로 Key를 입력할것 
		// LevelReward, 레벨달성 보상 Row들의 CenterType이 LevelReward일 때 Reward 아이디 대신 보상을 얻은 레벨을 넣어둘것

		public int	    EventRewardID	{ get; set; }
	}


}
