/*
 * Holds one challenge row as plain properties. Until it is set, every int reads 0, every string
 * reads null and ConstraintType reads its enum's zero value.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ChallengeData
	{
		public TableHeader_ChallengeData()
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
		public int DecStaminaCnt { get; set; }
		public Enum_ConstraintType ConstraintType { get; set; }
		public int ConstraintValue { get; set; }
		public int ClearConditionValue1 { get; set; }

		/// <summary>
		/// This is the only reward column in the row, and ChallengeSagaData has no such column.
		/// </summary>
		public int Reward_ID_1 { get; set; }
		public string PreveiwCamera { get; set; }
	}
}
