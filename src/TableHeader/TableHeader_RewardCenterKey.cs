namespace TableHeader {
	/// <summary>
	/// Links a composite string key to a RewardCenter row.
	/// </summary>
	public class TableHeader_RewardCenterKey {






		/// <summary>
		/// Built as a RewardCenter ID and a UserInfo.RewardCenterKey joined by '_'.
		/// </summary>
		public string	ID					{ get; set; } // <key> RewardCenter ID _ UserInfo.RewardCenterKey
		public int		RewardCenterID		{ get; set; } // <table id="RewardCenter">
	}




}
