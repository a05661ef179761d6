/*
 * One row per level ID, giving the experience that level requires and a Reward table ID.
 */
namespace TableHeader {
	

	public class TableHeader_UserLevel {






		public int      ID						{ get; set; } // <key>  (01~) Level
		public int 		RequireExp				{ get; set; }
		public int 		RewardID				{ get; set; } // <ref table="Reward">
	}




}
