/*
 * Stores one bow resource row: resource and node names as strings, plus four pairs of float
 * bounds, with no behaviour of its own.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_BowResource
	{
		public TableHeader_BowResource()
		{
		}
		public int ID { get; set; }
		public string ResourceName { get; set; }
		public string SkinName { get; set; }
		public string CrosshairDummyName { get; set; }
		public string ArrowNodeName { get; set; }
		/// <summary>
		/// Each Min/Max pair is set independently, and nothing here requires Min to be at most Max.
		/// </summary>
		public float MoveMinX { get; set; }
		public float MoveMaxX { get; set; }
		public float MoveMinY { get; set; }
		public float MoveMaxY { get; set; }
		public float FpsMinX { get; set; }
		public float FpsMaxX { get; set; }
		public float FpsMinY { get; set; }
		public float FpsMaxY { get; set; }
	}
}
