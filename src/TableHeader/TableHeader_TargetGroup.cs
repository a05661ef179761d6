/*
 * One row that ties a TargetData entry, by TargetID, to a GroupID.
 */
namespace TableHeader {
	


	public class TableHeader_TargetGroup {





		public int      ID						{ get; set; } // <key>
		public int		GroupID					{ get; set; }
		public int		TargetID				{ get; set; } // <table id="TargetData">

	}




}
