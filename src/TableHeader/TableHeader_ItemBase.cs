/*
 * Serves as the base row for items. ID is virtual and backed by the public field _id, so a derived
 * class can override the property while the value is still stored here.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ItemBase
	{
		/// <summary>
		/// Because this field is public, code can write _id directly and skip any override of the
		/// ID setter in a derived class.
		/// </summary>
		public int _id;

		public TableHeader_ItemBase()
		{
		}

		public virtual int ID
		{
			get { return _id;}
			set { _id = value; }
		}

		public Enum_ItemType ItemType { get; set; }
		public Enum_EquipType EquipType { get; set; }
		public Enum_EquipClass EquipClass { get; set; }
		public string ItemDisplayName { get; set; }
		public string IconID { get; set; }
		public string EffectID { get; set; }
		public string	ItemDisplayDesc { get; set; }
		public int DefaultDurability { get; set; }
		public int ChipsPerUnit { get; set; }
		public int ReplaceItemID { get; set; }
		public int MaxAmount { get; set; }
		public int RequiredLevel { get; set; }
		public int ResourceID { get; set; }
	}
}
