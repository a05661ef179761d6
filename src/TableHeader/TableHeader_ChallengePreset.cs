/*
 * Pairs an integer ID with ChallengeIds, which is kept as one unparsed string.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ChallengePreset
	{
		public TableHeader_ChallengePreset()
		{
		}
		public int ID { get; set; }
		public string ChallengeIds { get; set; }
	}
}
