namespace TableHeader {
	

	/// <summary>
	/// Same shape as TableHeader_Roulette.
	/// </summary>
	public class TableHeader_Roulette_New {






		public int      ID                      { get; set; } // <key>
		public Enum_RouletteType RouletteType { get; set; }		// 룰렛타입
		public int		NeedItemID				{ get; set; } // <table id="Item">	필요아이템
		public int		StoreTableID			{ get; set; } // <table id="Store">  필요아이템에대한스토어ID

		// 이하 항목은 1:1룰렛 과 MultiMixRoulette만 쓰며, MultiMixRoulette은 같은 pannelID를 넣어야 한다.
		// 즉 보상, 확률, 인덱스 등을 룰렛테이블에 쓰지 않고 이곳으로 분할하여 재사용 할수있게 만듬
		public string	PannelIDs				{ get; set; } // <table id="RoulettePannel">
	}




}
