namespace TableHeader {

	/// <summary>
	/// Text and icon for an SNS share, chosen by ShareType.
	/// </summary>
	public class TableHeader_SNSShareData {






		public int      ID                      { get; set; } // <key>
		/// <summary>
		/// A raw int that has to match the listed values 0 to 3.
		/// </summary>
		public int		ShareType				{ get; set; } // <table id="Enum_PromotionType"> Public:0  Message:1  Friends:2  CameraShot:3
		public string	Title					{ get; set; }
		public string	Body					{ get; set; }
		public string	IconURL					{ get; set; }
	}




}
