/*
 * Has the same three properties as TableHeader_ModeUnlockLevel but is a distinct type, so the two
 * do not convert into each other.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ModeUnlockLevel_New
	{
		public TableHeader_ModeUnlockLevel_New()
		{
		}

		public int ID { get; set; }

		public Enum_GameMode_Type GameMode { get; set; }

		public int LV { get; set; }
	}
}
