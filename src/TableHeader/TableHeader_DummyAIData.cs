/*
 * Holds a name, profile, country code and level cover for one id; CoverLevel is text, not a
 * number.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_DummyAIData
	{
		public TableHeader_DummyAIData()
		{
		}
		public int ID { get; set; }
		public string Name { get; set; }
		public string ProfileURL { get; set; }
		public string ContryCode { get; set; }
		public string CoverLevel { get; set; }
	}
}
