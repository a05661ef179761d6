/*
 * Names the resource, skin and aim node for one crosshair id, all as strings that read null until
 * set.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_CrosshairResource
	{
		public TableHeader_CrosshairResource()
		{
		}
		public int ID { get; set; }
		public string ResourceName { get; set; }
		public string SkinName { get; set; }
		public string AimNodeName { get; set; }
	}
}
