namespace TableHeader {
	/// <summary>
	/// World Cup settings: base stage, rent fee rate, point constants and prize rates.
	/// </summary>
	public class TableHeader_WorldcupInfo {






		public int      ID						{ get; set; } // <key>
		public int		PrecedencePvPStageID	{ get; set; } // <table id="PvPStageInfo_new">
		public int		WorldCupRentFeeRate		{ get; set; }

		public int		BaseArcheryPoint		{ get; set; }
		public int		ConstantK				{ get; set; }

		/// <summary>
		/// Prize equals base prize times number of bets times rate; the same applies to second and
		/// third place.
		/// </summary>
		public int		FirstPrizeRate			{ get; set; } // <ref rule="Positive">1등 상금 지급 비율( 승자에게주어지는 상금량 = 기본상금(beRentFee)배팅수) * 상금비율)</ref>
		public int		SecondPrizeRate			{ get; set; } // <ref rule="Positive">2등 상금 지급 비율( 승자에게주어지는 상금량 = 기본상금(reRentFee)배팅수) * 상금비율)</ref>
		public int		ThirdPrizeRate			{ get; set; } // <ref rule="Positive">3등 상금 지급 비율( 승자에게주어지는 상금량 = 기본상금(reRentFee)배팅수) * 상금비율)</ref>

	}




}
