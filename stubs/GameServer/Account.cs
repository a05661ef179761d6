// Part of the game server stand-in: the one account it serves, read from a JSON file. Times are
// written as how long ago they were, or how long from now ([d.]hh:mm:ss), and kept as server time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using NetworkCommon;

namespace GameServer
{
	public class Account
	{
		public class Item { public int tableId; public int durable; }
		public class PeriodReward { public int tableId; public string claimedAgo; }
		public class RankUser { public long sessionId; public string nickname; public long score; }
		public class Ranking { public string type; public int period; public string endsIn; public List<RankUser> users = new List<RankUser>(); }

		public long sessionId;
		public string nickname;
		public string socialId;
		public int level;
		public long chips;
		public long cash;
		public int stamina;
		public string staminaAgo = "00:00:00";
		public int challengeHeartTestGroup;
		public int privacyPolicy;
		public int progressiveVideoStep;
		public string progressiveVideoResetIn = "12:00:00";
		public double purchaseAmount;
		public bool firstPurchaseRewardReceived;
		public List<int> gifts = new List<int>();
		public int socialGifts;
		public List<Item> items = new List<Item>();
		public List<PeriodReward> periodRewards = new List<PeriodReward>();
		public List<Ranking> rankings = new List<Ranking>();

		public static Account Load(string path)
		{
			return JsonSerializer.Deserialize<Account>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip });
		}

		internal static long Ago(DateTime now, string ago)
		{
			return (now - StaticUtil.StringToTimeSpan(ago)).Ticks;
		}

		/// <summary>A time given as how long from now ([-][d.]hh:mm:ss; negative for the past).</summary>
		internal static DateTime In(DateTime now, string span)
		{
			return now + StaticUtil.StringToTimeSpan(span);
		}
	}
}
