/*
 * Same columns as TableHeader_TargetScoreAreaGroup, except that Score is a float and so can hold
 * fractions.
 */
namespace TableHeader {




	public class TableHeader_TargetScoreAreaGroupNew {






		public int      ID						{ get; set; } // <key>
		public int		GroupID					{ get; set; }
		public float	Score					{ get; set; } //  table id="TargetScoreAreaGroupNew"

	}




}
