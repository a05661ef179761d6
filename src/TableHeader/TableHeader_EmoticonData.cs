/*
 * Ties an id and an Enum_Emoticon type to a texture name, a button image, two play image names and
 * a sound name, all kept as plain strings.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_EmoticonData
	{
		public TableHeader_EmoticonData()
		{
		}
		public int ID { get; set; }
		public Enum_Emoticon Type { get; set; }
		public string TexName { get; set; }
		public string BtnImgName { get; set; }
		public string PlayImgName1 { get; set; }
		public string PlayImgName2 { get; set; }
		public string PlaySoundName { get; set; }
	}
}
