/*
 * Holds the display texts for one PvP stage: a name, two subtitle and description pairs, and a
 * difficulty enum.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_PvPStageDisplayData
	{
		public TableHeader_PvPStageDisplayData()
		{
		}
		public int ID { get; set; }
		public string StageDisplayName { get; set; }
		public string SubTitle1 { get; set; }
		public string Desc1 { get; set; }
		public string Subtitle2 { get; set; }
		public string Desc2 { get; set; }
		public Enum_StageDifficulty Difficulty { get; set; }
	}
}
