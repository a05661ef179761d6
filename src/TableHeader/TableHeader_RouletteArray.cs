/*
 * One row linking to a Roulette entry by RouletteID, with Default, Order and Tag integers.
 */
namespace TableHeader {
	

	public class TableHeader_RouletteArray {






		public int      ID                      { get; set; } // <key>
		public int		RouletteID				{ get; set; } // <table id="Roulette">
		public int		Default					{ get; set; }
		public int		Order					{ get; set; }
		public int		Tag						{ get; set; }
	}




}
