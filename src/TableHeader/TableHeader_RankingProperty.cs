/*
 * One ranking row: its type, a period string, a restart day and a string of detail and reward IDs.
 */
namespace TableHeader {
	

	public class TableHeader_RankingProperty {






		public int      ID                      { get; set; } // <key>

		public Enum_RankingType RankingType { get; set; }
		public string	PeriodTime			{ get; set; }

		public Enum_Day RankingRestartDay		{ get; set; }
		public string	DetailInfoAndRewardIDs	{ get; set; }
	}




}
