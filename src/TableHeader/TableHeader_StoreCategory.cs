namespace TableHeader {
	
	/// <summary>
	/// Maps a shop category to the prefab path of its UI.
	/// </summary>
	public class TableHeader_StoreCategory {




		public int			ID							{ get; set; } // <key> 테이블 ID
		public Enum_ShopCategoryType	ShopCategoryType	{ get; set; } // <ref rule="FixedEnum">코인 상점, 화살 상점, 스왑 상점 정보</ref>
		public string		AssetID						{ get; set; } // <prefabPath>
	}




}
