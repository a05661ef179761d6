namespace TableHeader {
	

	/// <summary>
	/// A reward bundle: item and count pairs plus currency amounts.
	/// </summary>
	public class TableHeader_Reward {






		public int      ID                      { get; set; } // <key> Reward 테이블의 ID

		/// <summary>
		/// Item ID and count joined by ':', with pairs split by '/' up to SlotCount; for example
		/// "101:3/205:1".
		/// </summary>
		public string	ItemTableIDandCounts	{ get; set; } // <stringKey type="intKey" keySymbol=":" arrayLimit="SlotCount" arraySep="/" subTypeArray="true">
		public int Cash { get; set; }
		public int Chip { get; set; }
		public int Stamina { get; set; }
		public int Exp { get; set; }
		public Enum_IsGiftBox IsGiftBox { get; set; }										// 일단 보류 상자 이미지를 보여줘야하는지

		public string	Description				{ get; set; }										// 상자에따라 설명표시가바껴서 어드민에서도 변경요구가있었음
		public int		ValidityDate			{ get; set; }										// 일단 보류  Exposure ? 
		/// <summary>
		/// An empty value means no first-time profile image is given.
		/// </summary>
		public string	DefaultProfileImgID		{ get; set; } // <table id="ProfileImage">		// 최초 보상을 한번만 주기 위해 넣어둔 것, 이 값이 null(empty if parse)이면 패스
	}




}
