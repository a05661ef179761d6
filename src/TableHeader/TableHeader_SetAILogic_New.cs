/*
 * Same columns as TableHeader_SetAILogic, with two short distance offsets added before
 * ForRushShotCount.
 */
namespace TableHeader {


	public class TableHeader_SetAILogic_New {






		public int      ID                      { get; set; } // <key>
		public Enum_AIType AIType { get; set; }

		/// <summary>
		/// Each ScoreN goes with the ProbabilityN of the same number. The seven pairs are separate
		/// properties, so code must address each one by name.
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
		/// <summary>
		/// Both offsets are short, the same type as AIShootOffDefaultDistance in the PvPStageInfo
		/// headers.
		/// </summary>
		public short	AIShootOffDistanceUp	{ get; set; }
		public short	AIShootOffDistanceDown	{ get; set; }
		public string	ForRushShotCount		{ get; set; }
	}




}
