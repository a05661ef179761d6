namespace TableHeader {

	/// <summary>
	/// A bingo stage entry: display data, exposure rule and fees, like TableHeader_RandomStageData.
	/// </summary>
	public class TableHeader_BingoStageData {

		public int      ID                      { get; set; } // <key>

		public int		DisplayDataID			{ get; set; } // <table id="DisplayData">
		public int		DisplayOrder			{ get; set; }

		public string	ExposureRule			{ get; set; }

		public int		EntryFee				{ get; set; }
		public int		RentFee					{ get; set; }

		public Enum_PlayHistoryType HistoryType { get; set; }
	}
}
