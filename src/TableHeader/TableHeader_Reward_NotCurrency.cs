/*
 * One row pairing an ID with a type string, an int value and a period string.
 */
namespace TableHeader {

	

	public class TableHeader_Reward_NotCurrency {






		public int      ID						{ get; set; } //	보상번들아이디
		public string	Type					{ get; set; } 
		public int		Value					{ get; set; } 
		public string	PeriodTime				{ get; set; } 


	}




}
