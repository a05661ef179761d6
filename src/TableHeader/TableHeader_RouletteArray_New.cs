/*
 * Same columns as TableHeader_RouletteArray plus a DisplayOption integer, holding data only.
 */
namespace TableHeader {
	

	public class TableHeader_RouletteArray_New {






		public int      ID                      { get; set; } // <key>
		public int		RouletteID				{ get; set; } // <table id="Roulette">
		public int		Default					{ get; set; }
		public int		Order					{ get; set; }
		public int		Tag						{ get; set; }

		public int		DisplayOption			{ get; set; }
	}




}
