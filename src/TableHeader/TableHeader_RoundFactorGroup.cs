namespace TableHeader {

	/// <summary>
	/// Wind settings for each round in a group.
	/// </summary>
	public class TableHeader_RoundFactorGroup {








		public int      ID                      { get; set; } // <key>

		public int		GroupID					{ get; set; } // <keyRef table="RoundFactorGroup">

		public int		Round					{ get; set; }
		/// <summary>
		/// 강풍확률: 라운드(세트)가시작할때마다난수발생하여바람의세기가균등하게분포한영역에들어가는지에대한비율
		/// </summary>
		public int		WindRate				{ get; set; }
		/// <summary>
		/// 강풍힘(최소): 거리판단,  강풍(((강풍.최대-강풍.최소)-매끄러움)  * 강풍확률+강풍.최소)   * 캐릭터의풍력에비례하는강풍최대치
		/// </summary>
		public int		MinWindPower			{ get; set; }
		/// <summary>
		/// 강풍힘(최대): 거리판단,  강풍(((강풍.최대-강풍.최소)-매끄러움)  * 강풍확률+강풍.최소)   * 캐릭터의풍력에비례하는강풍최대치
		/// </summary>
		public int		MaxWindPower			{ get; set; }
		/// <summary>
		/// 강풍규칙대상
		/// </summary>
		public string	TargetGroupID			{ get; set; }
		/// <summary>
		/// 강풍방향: 0:X(좌우), 1:Y(상하), 2:Z(front)
		/// </summary>
		public int		WindDirection			{ get; set; }
	}




}
