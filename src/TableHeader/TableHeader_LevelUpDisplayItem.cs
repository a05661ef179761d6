/*
 * Holds a display level and a StoreTableID for one id; StoreTableID is a string, not an int.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_LevelUpDisplayItem
	{
		public TableHeader_LevelUpDisplayItem()
		{
		}

		public int ID { get; set; }

		public int DisplayLevel { get; set; }

		public string StoreTableID { get; set; }
	}
}
