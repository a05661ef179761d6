/*
 * Holds one hot deal row with three condition slots, each a code plus a minimum and a maximum
 * value. It also holds display, probability, scheduling, platform, group and image columns, and it
 * has no logic.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_Hotdeal_New
	{
		public TableHeader_Hotdeal_New()
		{
		}	
		public int ID { get; set; }				
		public int IsDisplay { get; set; }
		public int HotdealType { get; set; }
		public int StoreTableID { get; set; }
		/// <summary>
		/// Condition2 and Condition3 repeat the same code, min and max trio, and an unset slot
		/// reads as zeros.
		/// </summary>
		public int Condition1 { get; set; }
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
		/// <summary>
		/// DayOfWeek is a string, unlike the int columns around it, so its format is not checked
		/// here.
		/// </summary>
		public string DayOfWeek { get; set; }
		public int CheckDayorSession { get; set; }
		public int CheckRepeat { get; set; }
		public int Order { get; set; }
		public int ShowLocation { get; set; }
		public int OsId { get; set; }			
		public int HotdealGroupID { get; set; }			
		public string IconImgID { get; set; }
		public string ImgID { get; set; }
	}
}
