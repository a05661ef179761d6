namespace TableHeader {

	/// <summary>
	/// Model prefab and node names used for scoring and effects.
	/// </summary>
	public class TableHeader_TargetShapeData {






		public int      ID							{ get; set; } // table record ID (Primary key)
		public string	ResourceName				{ get; set; } // prefab path from resource folder
		public string	ScoreCenterNodeName			{ get; set; } // name of the node for score calulation ( in the model )
		public string	EventNodeName				{ get; set; } // name of the node for visual effect
		public string	ArrowRootNodeName			{ get; set; }
		/// <summary>
		/// Taken from lossyScale, so it is a world-space scale and not a mesh size.
		/// </summary>
		public float	Width						{ get; set; } // target.transform.lossyScale.x
		public float	Height						{ get; set; } // target.transform.lossyScale.y
	}




}
