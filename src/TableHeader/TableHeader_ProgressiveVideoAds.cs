/*
 * Maps one id to a RewardID; both are ints that read 0 until set.
 */
using UnityEngine;

namespace TableHeader
{
	public class TableHeader_ProgressiveVideoAds
	{
		public TableHeader_ProgressiveVideoAds()
		{
		}
		public int ID { get; set; }
		public int RewardID { get; set; }
	}
}
