using UnityEngine;

namespace TableHeader
{
	/// <summary>
	/// Links a hot deal row to an exposure rule kept as a raw string.
	/// </summary>
	public class TableHeader_HotdealEventSchedule
	{
		public TableHeader_HotdealEventSchedule()
		{
		}
		public int ID { get; set; }
		public int HotdealTableID { get; set; }
		public string ExposureRule { get; set; }
	}
}
