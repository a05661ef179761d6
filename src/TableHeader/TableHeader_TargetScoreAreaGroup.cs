/*
 * One row giving an integer Score under a GroupID; the New variant holds Score as a float.
 */
namespace TableHeader {

	

	public class TableHeader_TargetScoreAreaGroup {






		public int      ID						{ get; set; } // <key>
		public int		GroupID					{ get; set; }
		public int		Score					{ get; set; } // table id="TargetScoreAreaGroup"

	}




}
