namespace TableHeader {
	

	/// <summary>
	/// A store product: in-app prices for each platform, currency prices, amount and promotion.
	/// </summary>
	public class TableHeader_Store {







		public int      ID                      { get; set; } // <key> 상품 Key
		public int		ItemTableID				{ get; set; } // <table id="Item">
		public float	IAPforIOS				{ get; set; }		// IOS
		public float	IAPforGoogle			{ get; set; }		// Google
		public int		Cash					{ get; set; } // <valueName usedTableID="Cash">
		public int		Chip					{ get; set; } // <valueName usedTableID="Chip">
		public int		Amount					{ get; set; }
		public Enum_PromotionType	PromotionType	{ get; set; }
		public int		PromotionRate			{ get; set; }
		/// <summary>
		/// Bit flags: 1 hides the thumbnail and 2 disables the pay button, so 3 does both.
		/// </summary>
		public int		DisplayOption			{ get; set; } // DisableUI  Default:0  NoThumbImage:1 = 0001 DisablePayBtn:2 = 0010

		// Aos-기본구매: ConsumableForGoogle, NonConsumableForGoogle
		// UDP: RealGem
		// 현재 쿠폰 처리를 위해서 TableID따라서 원화로 바로 결제하는 등  예외 처리한 부분이 있음.(3, 4 테이블 ID 상품들)
		public Enum_ProductFamily	ProductFamily	{ get; set; } 
		public string	ProductID				{ get; set; }
	}




}
