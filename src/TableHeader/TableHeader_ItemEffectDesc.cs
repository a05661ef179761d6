/*
 * Attaches an option name and description to an id and an Enum_EquipType, with no behaviour.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ItemEffectDesc
	{
		public TableHeader_ItemEffectDesc()
		{
		}

		public int ID { get; set; }

		public Enum_EquipType EquipType { get; set; }

		public string OptionName { get; set; }

		public string OptionDesc { get; set; }
	}
}
