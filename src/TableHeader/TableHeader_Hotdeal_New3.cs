/*
 * Declares exactly the same properties as TableHeader_Hotdeal_New2 but as its own type, so code
 * written for one takes the other only after its values are copied across.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_Hotdeal_New3
	{
		public TableHeader_Hotdeal_New3()
		{
		}	
		public int ID { get; set; }				
		public int IsDisplay { get; set; }
		public int HotdealType { get; set; }
		public int StoreTableID { get; set; }
		public int Condition1 { get; set; }
		/// <summary>
		/// Each minimum and maximum is set independently; this class keeps no ordering between
		/// them.
		/// </summary>
		public int ConditionValueMin1 { get; set; }
		public int ConditionValueMax1 { get; set; }
		public int Condition2 { get; set; }
		public int ConditionValueMin2 { get; set; }
		public int ConditionValueMax2 { get; set; }
		public int Condition3 { get; set; }
		public int ConditionValueMin3 { get; set; }
		public int ConditionValueMax3 { get; set; }
		public int AndOr { get; set; }
		public int Probability { get; set; }
		public string DayOfWeek { get; set; }
		public int CheckDayorSession { get; set; }
		public int CheckRepeat { get; set; }
		public int Order { get; set; }
		public int ShowLocation { get; set; }
		public int OsId { get; set; }			
		public int HotdealGroupID { get; set; }			
		public int ABTest{ get; set; }
		public string IconImgID { get; set; }
		public string ImgID { get; set; }
	}
}
