/*
 * One row mapping an ID to a Reward table entry through RewardID.
 */
namespace TableHeader {
	

	public class TableHeader_VideoReward_New {






		public int      ID                      { get; set; } // <key>
		public int		RewardID					{ get; set; } // <table id="Reward">
	}




}
