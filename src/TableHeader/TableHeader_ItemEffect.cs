/*
 * Holds one effect row keyed by a string ID, with an effect type, a description, two int values
 * and a duration enum.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ItemEffect
	{
		public TableHeader_ItemEffect()
		{
		}
		public string ID { get; set; }
		public Enum_EffectType EffectType { get; set; }
		public string EffectDisplayDesc { get; set; }
		public int Value { get; set; }
		public int Gauge { get; set; }
		public Enum_EffectDuration EffectDuration { get; set; }
	}
}
