/*
 * Holds one saga challenge row. It repeats ChallengeData's columns except Reward_ID_1, and it adds
 * Ishardflag, two more clear-condition values and UnlockLevel.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ChallengeSagaData
	{
		public TableHeader_ChallengeSagaData()
		{
		}
		public int ID { get; set; }
		public int FieldID { get; set; }
		public string ObjectID { get; set; }
		public string Title_Base_Desc { get; set; }
		public string Title_Sub_Desc { get; set; }
		public string Title_Pre_Image { get; set; }
		public string Mission_Desc { get; set; }
		public string StageImageAssetID { get; set; }
		public string ClearDesc { get; set; }
		/// <summary>
		/// Ishardflag is a plain int, so any value can be stored here, not just 0 or 1.
		/// </summary>
		public int Ishardflag { get; set; }
		public int DecStaminaCnt { get; set; }
		public Enum_ConstraintType ConstraintType { get; set; }
		public int ConstraintValue { get; set; }
		public int ClearConditionValue1 { get; set; }			
		public int ClearConditionValue2{ get; set; }
		public int ClearConditionValue3{ get; set; }
		public string PreveiwCamera  { get; set; }
		public int UnlockLevel { get; set; }
	}
}
