/*
 * Pairs an id and a game mode with the level stored in LV, and holds nothing more.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ModeUnlockLevel
	{
		public TableHeader_ModeUnlockLevel()
		{
		}

		public int ID { get; set; }

		public Enum_GameMode_Type GameMode { get; set; }

		public int LV { get; set; }
	}
}
