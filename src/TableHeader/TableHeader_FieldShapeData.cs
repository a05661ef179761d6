/*
 * Maps one shape id to its resource, environment sound, particle and icon names, all strings that
 * read null when unset.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_FieldShapeData
	{
		public TableHeader_FieldShapeData()
		{
		}
		public int ID { get; set; }
		public string ResourceName { get; set; }
		public string EnvSoundName { get; set; }
		public string EnvParticleName { get; set; }
		public string IconTextureName { get; set; }
		public string EmblemIconName { get; set; }
		public string BGIconName { get; set; }
	}
}
