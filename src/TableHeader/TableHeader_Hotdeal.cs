/*
 * Holds one hot deal row as ints and strings: store ids, display settings, and two condition slots
 * that each carry a minimum and a maximum.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_Hotdeal
	{
		public TableHeader_Hotdeal()
		{
		}	
		public int ID { get; set; }
		public int StoreCategoryTableIDforJump { get; set; }
		public int StoreTableID { get; set; }
		public int Repurchase { get; set; }
		public int DisplaySpot { get; set; }
		public int Priority { get; set; }
		/// <summary>
		/// Each condition has its own MinValue and MaxValue. AndOr sits beside them as an int, and
		/// nothing in this class combines the two conditions.
		/// </summary>
		public int Condition1 { get; set; }
		public int MinValue1 { get; set; }
		public int MaxValue1 { get; set; }
		public int Condition2 { get; set; }
		public int MinValue2 { get; set; }
		public int MaxValue2 { get; set; }
		public int AndOr { get; set; }
		public int MaximumDailyDisplay { get; set; }
		public string IconImgID { get; set; }
		public string ImgID { get; set; }
	}
}
