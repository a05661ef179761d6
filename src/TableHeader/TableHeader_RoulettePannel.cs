/*
 * One roulette panel row that links a Reward and a RewardPreview entry. It carries a sort ID, a
 * display priority and two separate probability integers, RewardProb_1st and RewardProb.
 */
namespace TableHeader {
	

	public class TableHeader_RoulettePannel {








		public int      ID                      { get; set; } // <key>
		public int		RewardSortID			{ get; set; }
		public int		RewardID				{ get; set; } // <table id="Reward">
		public int		RewardProb_1st			{ get; set; }
		public int		RewardProb				{ get; set; }
		public int		DisplayPriority			{ get; set; }
		public int		RewardPreviewID			{ get; set; } // <table id="RewardPreview">
	}




}
