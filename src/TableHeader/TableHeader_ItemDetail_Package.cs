/*
 * Extends TableHeader_ItemBase with ItemIDAndCounts, a single unparsed string.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ItemDetail_Package : TableHeader_ItemBase
	{
		public TableHeader_ItemDetail_Package ()
		{
		}
		/// <summary>
		/// The override only forwards to base.ID, so reads and writes still land on _id.
		/// </summary>
		public override int ID
		{
			get { return base.ID;}
			set { base.ID = value; }
		}

		public string	ItemIDAndCounts { get; set; }
	}
}
