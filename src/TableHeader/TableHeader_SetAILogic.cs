/*
 * One AI logic row: an AI type, seven numbered Score and Probability pairs, and a string for rush
 * shot count, with no logic.
 */
namespace TableHeader {


	public class TableHeader_SetAILogic {






		public int      ID                      { get; set; } // <key>
		public Enum_AIType AIType { get; set; }

		/// <summary>
		/// Each ScoreN goes with the ProbabilityN of the same number. The pairs are separate
		/// properties rather than a list, so code must address each of the seven by name.
		/// </summary>
		public int		Score1					{ get; set; }
		public int		Probability1			{ get; set; }
		public int		Score2					{ get; set; }
		public int		Probability2			{ get; set; }
		public int		Score3					{ get; set; }
		public int		Probability3			{ get; set; }
		public int		Score4					{ get; set; }
		public int		Probability4			{ get; set; }
		public int		Score5					{ get; set; }
		public int		Probability5			{ get; set; }
		public int		Score6					{ get; set; }
		public int		Probability6			{ get; set; }
		public int		Score7					{ get; set; }
		public int		Probability7			{ get; set; }
		public string	ForRushShotCount		{ get; set; }
	}


}
