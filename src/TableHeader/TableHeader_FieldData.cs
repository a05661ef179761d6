/*
 * Holds one field row: ids, a factor apply type, stage descriptions, and item-id and position
 * values kept as strings.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_FieldData
	{
		public TableHeader_FieldData()
		{
		}
		public int ID { get; set; }
		public int RoundFactorGroupID { get; set; }
		public Enum_RoundFactorType FactorApplyType { get; set; }
		public string WindPowerStageDesc { get; set; }
		public string TargetMovingStageDesc { get; set; }
		public int FieldShapeID { get; set; }
		public string VisibleConsumableItemIDs { get; set; }
		public string VisibleConsumableItemIDsSUB { get; set; }
		/// <summary>
		/// The player position columns are strings, and nothing here converts them into
		/// coordinates.
		/// </summary>
		public string DefaultPlayerPos { get; set; }
		public string PlayerPos1 { get; set; }
		public string PlayerPos2 { get; set; }
	}
}
