/*
 * Keeps a config entry as two strings, so a numeric Value1 stays text until a caller converts it.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_CommonConfig
	{
		public TableHeader_CommonConfig()
		{
		}
		public string ID { get; set; }
		public string Value1 { get; set; }
	}
}
