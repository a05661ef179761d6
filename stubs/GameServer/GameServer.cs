// Stand-in for the game server: it is not rebuilt here. It listens at the address in the game's
// settings (this machine) and answers each request the game's network frame sends with the packet
// its handlers expect, computed from the request, the game's tables and one account. It keeps
// its state in memory for the run; its clock is this machine's (UTC).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Nettention.Proud;
using NetworkCommon;
using UnityEngine;

namespace GameServer
{
	public class GameServer
	{
		readonly NetServer m_net = new NetServer();
		readonly object m_lock = new object();
		readonly Player m_player;
		readonly List<GameItem> m_items = new List<GameItem>();
		readonly List<PeriodRewardItem> m_periodRewards = new List<PeriodRewardItem>();
		readonly Account m_account;
		readonly List<RankProperty> m_rankProperties = new List<RankProperty>();
		readonly Dictionary<TableHeader.Enum_RankingType, DateTime> m_rankRecordSent = new Dictionary<TableHeader.Enum_RankingType, DateTime>();
		bool m_rankPropertiesSent;
		int m_videoStep;
		DateTime m_videoReset;
		readonly System.Random m_random = new System.Random();
		static bool s_tablesLoaded;

		public GameServer(string accountPath)
		{
			DateTime now = DateTime.UtcNow;
			if (!s_tablesLoaded)
				Singleton<TableManager>.Instance.LoadTables();
			s_tablesLoaded = true;
			m_account = Account.Load(accountPath);
			m_player = new Player
			{
				SessionID = m_account.sessionId, NickName = m_account.nickname, FBUserID = m_account.socialId, Level = m_account.level,
				Chip = m_account.chips, Cash = m_account.cash, Stamina = m_account.stamina, StaminaTime = new DateTime(Account.Ago(now, m_account.staminaAgo)),
			};
			foreach (Account.Item item in m_account.items)
				m_items.Add(new GameItem { TableID = item.tableId, DurablePoint = item.durable });
			foreach (Account.PeriodReward reward in m_account.periodRewards)
				m_periodRewards.Add(new PeriodRewardItem { TableID = reward.tableId, LastUpdatedTime = new DateTime(Account.Ago(now, reward.claimedAgo)) });
			foreach (Account.Ranking ranking in m_account.rankings)
				m_rankProperties.Add(new RankProperty { rankType = RankType(ranking.type), periodNumber = ranking.period, endDateTicks = Account.In(now, ranking.endsIn).Ticks });
			m_videoStep = m_account.progressiveVideoStep;
			m_videoReset = Account.In(now, m_account.progressiveVideoResetIn);
			m_net.ReceivedMessageHandler = OnMessage;
		}

		public int Port { get { return m_net.Port; } }

		/// <summary>Listens at the address in the game's settings.</summary>
		public void Start()
		{
			JsonElement settings = JsonDocument.Parse(Resources.Load<TextAsset>("Settings").text).RootElement;
			Start(settings.GetProperty("ServerIP").GetString(), settings.GetProperty("ServerPort").GetInt32());
		}

		public void Start(string ip, int port)
		{
			m_net.Start(ip, port);
			Console.WriteLine("GameServer: serving " + m_player.NickName + " (" + m_player.SessionID + ") at " + ip + ":" + Port);
		}

		public void Stop() { m_net.Stop(); }

		void Send(int hostId, RmiID id, object packet) { m_net.Send(hostId, StaticUtil.Pack(id, packet)); }

		void OnMessage(int hostId, Message message)
		{
			JsonElement args = message.data.Length == 0 ? default(JsonElement) : JsonDocument.Parse(message.data).RootElement;
			lock (m_lock)
			{
				Console.WriteLine("GameServer: got " + Name(message.id) + (args.ValueKind == JsonValueKind.Undefined ? "" : " " + args));
				switch (message.id)
				{
					case ProudNetInfo.C_TO_GS_REQ_MY_PLAYER_DATA:
						SendPlayerData(hostId);
						SendRankProperty(hostId, true);
						SendVideoInfo(hostId);
						SendGifts(hostId);
						Send(hostId, ProudNetInfo.GS_TO_C_NOTIFY_FIRST_PURCHASE_REWARD_STATE, new Pack_Bool { value = FirstPurchaseRewardWaiting });
						break;
					case ProudNetInfo.C_TO_GS_REQ_PVP_USER_COUNT:
						// Only this account plays on the stand-in: nobody else is matching.
						Send(hostId, ProudNetInfo.GS_TO_C_ACK_PVP_USER_COUNT, new Pack_MatchUserCount());
						break;
					case ProudNetInfo.C_TO_GS_REQ_RECV_FIRST_PURCHASE_REWARD:
						RecvFirstPurchaseReward(hostId);
						break;
					case ProudNetInfo.C_TO_GS_REQ_STAMINA:
						RefillStamina();
						SendPlayerData(hostId);
						break;
					case ProudNetInfo.C_TO_GS_REQ_RECV_PERIOD_REWARD:
						RecvPeriodReward(hostId, args.GetProperty("tableID").GetInt32());
						break;
					case ProudNetInfo.C_TO_GS_REQ_ROULETTE:
						Roulette(hostId, (TableHeader.Enum_RouletteType)Enum.Parse(typeof(TableHeader.Enum_RouletteType), args.GetProperty("rouletteType").GetString()));
						break;
					case ProudNetInfo.C_TO_GS_REQ_PURCHASE_ITEM:
						PurchaseItem(hostId, args.GetProperty("storeID").GetInt32(), args.GetProperty("receipt").GetString());
						break;
					case ProudNetInfo.C_TO_GS_REQ_RANK_PROPERTY:
						SendRankProperty(hostId, args.GetProperty("isForce").GetBoolean());
						break;
					case ProudNetInfo.C_TO_GS_REQ_RANK_RECORD:
						SendRankRecord(hostId, RankType(args.GetProperty("rankType").GetString()));
						break;
					case ProudNetInfo.C_TO_GS_REQ_GROUP_SERVER:
						Send(hostId, ProudNetInfo.GS_TO_C_ACK_GROUP_SERVER, new Pack_String { value = "local" });
						break;
					case ProudNetInfo.C_TO_GS_NOTIFY_CLICK_OFFERWALL:
						break;
					case ProudNetInfo.C_TO_GS_REQ_PRIVACY_POLICY_UPDATE:
						m_account.privacyPolicy = args.GetProperty("privacyPolicy").GetInt32();
						Send(hostId, ProudNetInfo.C_TO_GS_RES_PRIVACY_POLICY_UPDATE, new Pack_PrivacyPolicyUpdateResult { code = ErrCode.Success });
						break;
					case ProudNetInfo.C_TO_GS_REQ_REWARD_PROGRESSIVEVIDEOAD:
						RewardProgressiveVideo(hostId, args.GetProperty("sequenceID").GetInt32());
						break;
					case ProudNetInfo.C_TO_GS_NOTIFY_REFRESH_PROGRESSIVEVIDEOAD:
						ResetVideoChainWhenDue();
						SendVideoInfo(hostId);
						break;
					case ProudNetInfo.C_TO_GS_NOTIFY_EXTEND_CHECK_PING_TIME:
						Console.WriteLine("GameServer: ping wait " + (args.GetProperty("extend").GetBoolean() ? "extended" : "normal"));
						break;
					default:
						Console.WriteLine("GameServer: no answer for " + Name(message.id));
						break;
				}
			}
		}

		void SendPlayerData(int hostId)
		{
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_PERIOD_REWARD_LIST, new Pack_PeriodRewardItem { list = m_periodRewards });
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, PlayerData());
		}

		Pack_MyPlayerData PlayerData()
		{
			return new Pack_MyPlayerData
			{
				player = m_player, items = m_items, serverTime = DateTime.UtcNow.Ticks, challengeHeartTestGroup = m_account.challengeHeartTestGroup,
				privacyPolicy = m_account.privacyPolicy, purchaseAmount = m_account.purchaseAmount,
			};
		}

		void SendGifts(int hostId)
		{
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_GIFT_LIST, new Pack_Gift { list = m_account.gifts });
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_USER_SOCIAL_GIFT_INFO, new Pack_UserSocialGiftInfo { receivedCount = m_account.socialGifts });
		}

		/// <summary>The first-purchase reward waits once the user has bought something, until received.</summary>
		bool FirstPurchaseRewardWaiting { get { return m_account.purchaseAmount > 0 && !m_account.firstPurchaseRewardReceived; } }

		void RecvFirstPurchaseReward(int hostId)
		{
			int rewardId = Singleton<TableManager>.Instance.GetConfigValue<int>("FirstPurchaseRewardID");
			var result = new Pack_RecvFirstPurchaseRewardResult { code = ErrCode.Error };
			if (FirstPurchaseRewardWaiting)
			{
				Grant(rewardId);
				m_account.firstPurchaseRewardReceived = true;
				result = new Pack_RecvFirstPurchaseRewardResult { code = ErrCode.Success, rewardId = rewardId };
			}
			SendPlayerData(hostId);
			Send(hostId, ProudNetInfo.C_TO_GS_RES_RECV_FIRST_PURCHASE_REWARD, result);
		}

		/// <summary>
		/// Plays a server-side event and pushes the one message that tells of it to every connected
		/// client: "gift" (a gift of Reward row 11 lands in the gift box: the gift list), "socialgift" (a
		/// friend sends one: the social gift info), "firstpurchase" (the user's first in-app purchase, of
		/// the cheapest product, is verified: the first-purchase reward state), "levelup" (the user gains
		/// a level, as after a match: the player data). False for an unknown event.
		/// </summary>
		public bool Notify(string message)
		{
			lock (m_lock)
			{
				RmiID id;
				object packet;
				switch (message)
				{
					case "gift":
						m_account.gifts.Add(11);
						id = ProudNetInfo.GS_TO_C_ACK_GIFT_LIST;
						packet = new Pack_Gift { list = m_account.gifts };
						break;
					case "socialgift":
						id = ProudNetInfo.GS_TO_C_ACK_USER_SOCIAL_GIFT_INFO;
						packet = new Pack_UserSocialGiftInfo { receivedCount = ++m_account.socialGifts };
						break;
					case "firstpurchase":
						if (m_account.purchaseAmount <= 0)
							m_account.purchaseAmount = Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader.TableHeader_Store_New3>()
								.Where(row => row.Value.IAPforGoogle > 0).Min(row => row.Value.IAPforGoogle);
						id = ProudNetInfo.GS_TO_C_NOTIFY_FIRST_PURCHASE_REWARD_STATE;
						packet = new Pack_Bool { value = FirstPurchaseRewardWaiting };
						break;
					case "levelup":
						m_player.Level++;
						id = ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA;
						packet = PlayerData();
						break;
					default:
						Console.WriteLine("GameServer: nothing to notify for \"" + message + "\"");
						return false;
				}
				Console.WriteLine("GameServer: notify " + message + ", pushing " + Name(id));
				foreach (int hostId in m_net.GetClientHostIDs())
					Send(hostId, id, packet);
				return true;
			}
		}

		static T Row<T>(TableManager.TableType type, int id) where T : class { return TableManager.GetData<T>(type, id); }

		/// <summary>Adds the stamina points refilled since StaminaTime, one a cycle, up to the max.</summary>
		void RefillStamina()
		{
			int max = int.Parse(TableManager.GetData<TableHeader.TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Max").Value1);
			TimeSpan cycle = StaticUtil.StringToTimeSpan(TableManager.GetData<TableHeader.TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, "Stamina_Cycle_Time").Value1);
			DateTime now = DateTime.UtcNow;
			while (m_player.Stamina < max && m_player.StaminaTime + cycle <= now)
			{
				m_player.Stamina++;
				m_player.StaminaTime += cycle;
			}
			if (m_player.Stamina >= max) m_player.StaminaTime = now;
		}

		/// <summary>Gives a Reward row: chips, cash, stamina and items ("id:count/id:count").</summary>
		void Grant(int rewardId)
		{
			var reward = Row<TableHeader.TableHeader_Reward>(TableManager.TableType.Reward, rewardId);
			if (reward == null) return;
			m_player.Chip += reward.Chip;
			m_player.Cash += reward.Cash;
			m_player.Stamina += reward.Stamina;
			if (string.IsNullOrEmpty(reward.ItemTableIDandCounts)) return;
			foreach (string pair in reward.ItemTableIDandCounts.Split('/'))
			{
				string[] idAndCount = pair.Split(':');
				AddItem(int.Parse(idAndCount[0]), int.Parse(idAndCount[1]));
			}
		}

		void AddItem(int itemId, int count)
		{
			GameItem item = m_items.Find(i => i.TableID == itemId);
			if (item == null) m_items.Add(item = new GameItem { TableID = itemId });
			item.DurablePoint += count;
		}

		/// <summary>A period reward is granted once its RewardCenter row's PeriodTime has passed since the last claim.</summary>
		void RecvPeriodReward(int hostId, int tableId)
		{
			var center = Row<TableHeader.TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, tableId);
			PeriodRewardItem claimed = m_periodRewards.Find(p => p.TableID == tableId);
			DateTime now = DateTime.UtcNow;
			var result = new Pack_PeriodResult { requestTableID = tableId, errCode = ErrCode.Success };
			if (center == null)
				result.errCode = ErrCode.Error;
			else if (claimed != null && claimed.LastUpdatedTime + StaticUtil.StringToTimeSpan(center.PeriodTime) > now)
				result.errCode = ErrCode.PeriodReward_Need_MoreTime;
			else
			{
				if (claimed == null) m_periodRewards.Add(claimed = new PeriodRewardItem { TableID = tableId });
				claimed.LastUpdatedTime = now;
				Grant(center.RewardID);
			}
			SendPlayerData(hostId);
			Send(hostId, ProudNetInfo.C_TO_GS_RES_RECV_PERIOD_REWARD, result);
		}

		/// <summary>Spends the wheel's ticket and draws a prize from its RoulettePannel rows by their weights.</summary>
		void Roulette(int hostId, TableHeader.Enum_RouletteType type)
		{
			TableHeader.TableHeader_Roulette wheel = null;
			foreach (var row in Singleton<TableDataManager>.Instance.GetEnumerable<int, TableHeader.TableHeader_Roulette>())
				if (row.Value.RouletteType == type) { wheel = row.Value; break; }
			GameItem ticket = wheel == null ? null : m_items.Find(i => i.TableID == wheel.NeedItemID && i.DurablePoint > 0);
			var result = new Pack_ResultRoulette { code = ErrCode.InsufficientCount };
			if (ticket != null)
			{
				if (--ticket.DurablePoint == 0) m_items.Remove(ticket);
				var panels = new List<TableHeader.TableHeader_RoulettePannel>();
				foreach (string id in wheel.PannelIDs.Split('/'))
					panels.Add(Row<TableHeader.TableHeader_RoulettePannel>(TableManager.TableType.RoulettePannel, int.Parse(id)));
				int total = 0;
				foreach (var p in panels) total += p.RewardProb;
				int draw = m_random.Next(total);
				foreach (var p in panels)
				{
					if ((draw -= p.RewardProb) >= 0) continue;
					result = new Pack_ResultRoulette { code = ErrCode.Success, rewardId = p.RewardID };
					Grant(p.RewardID);
					break;
				}
			}
			SendPlayerData(hostId);
			Send(hostId, ProudNetInfo.C_TO_GS_RES_ROULETTE, result);
		}

		/// <summary>
		/// Buys a store row with chips or cash (refused when short). An in-app row is the app store's
		/// to charge: it comes with the store's receipt (refused without one) and costs nothing here.
		/// </summary>
		void PurchaseItem(int hostId, int storeId, string receipt)
		{
			var row = Row<TableHeader.TableHeader_Store_New3>(TableManager.TableType.Store_New3, storeId);
			var result = new Pack_PurchaseItems { shopID = storeId, errCode = ErrCode.Success };
			bool iap = StaticUtil.IsIAP(storeId);
			if (row == null || iap && string.IsNullOrEmpty(receipt)) result.errCode = ErrCode.Receipt_Verify_NoData;
			else if (!iap && m_player.Chip < row.Chip) result.errCode = ErrCode.InsufficientChip;
			else if (!iap && m_player.Cash < row.Cash) result.errCode = ErrCode.InsufficientCash;
			else
			{
				if (!iap)
				{
					m_player.Chip -= row.Chip;
					m_player.Cash -= row.Cash;
				}
				AddItem(row.ItemTableID, row.Amount);
			}
			SendPlayerData(hostId);
			Send(hostId, ProudNetInfo.C_TO_GS_RES_PURCHASE_ITEM, result);
		}

		void SendVideoInfo(int hostId)
		{
			Send(hostId, ProudNetInfo.GS_TO_C_NOTIFY_PROGRESSIVE_VIDEOAD_REFRESH, new Pack_NotifyProgressiveVideoADInfo { SequenceID = m_videoStep, ResetTime = m_videoReset.Ticks });
		}

		/// <summary>Once its reset time has passed, the chain starts again at step one, until a day later.</summary>
		bool ResetVideoChainWhenDue()
		{
			if (DateTime.UtcNow < m_videoReset) return false;
			m_videoStep = 0;
			while (m_videoReset <= DateTime.UtcNow) m_videoReset = m_videoReset.AddDays(1);
			return true;
		}

		/// <summary>The steps are watched in order (1-based): a wrong step, a chain reset since, or a chain already watched are refused.</summary>
		void RewardProgressiveVideo(int hostId, int sequenceID)
		{
			var result = new Pack_RewardProgressiveVideoADResult { Code = ErrCode.Success };
			if (ResetVideoChainWhenDue()) result.Code = ErrCode.ProgressiveVideoAD_Error_Reset_SequenceID;
			else if (m_videoStep >= 4) result.Code = ErrCode.ProgressiveVideoAD_Error_Aleady_Play_All_VideoAD;
			else if (sequenceID != m_videoStep + 1) result.Code = ErrCode.ProgressiveVideoAD_Error_Invalid_SequenceID;
			else
			{
				Grant(Row<TableHeader.TableHeader_ProgressiveVideoAds>(TableManager.TableType.ProgressiveVideoAds, sequenceID).RewardID);
				m_videoStep++;
			}
			result.SequenceID = m_videoStep;
			SendPlayerData(hostId);
			// The client learns of a reset chain through its refresh notice, not with the error.
			if (result.Code == ErrCode.Success) SendVideoInfo(hostId);
			Send(hostId, ProudNetInfo.GS_RES_REWARD_PROGRESSIVEVIDEOAD, result);
		}

		static string Name(RmiID id)
		{
			foreach (var field in typeof(ProudNetInfo).GetFields())
				if ((RmiID)field.GetValue(null) == id) return field.Name;
			return id.ToString();
		}

		static TableHeader.Enum_RankingType RankType(string name)
		{
			return (TableHeader.Enum_RankingType)Enum.Parse(typeof(TableHeader.Enum_RankingType), name);
		}

		/// <summary>The ranking periods; unless forced, RankProperty_Same once they were sent.</summary>
		void SendRankProperty(int hostId, bool isForce)
		{
			var packet = new Pack_RankProperty { errCode = ErrCode.Success, list = m_rankProperties };
			if (m_rankPropertiesSent && !isForce)
				packet = new Pack_RankProperty { errCode = ErrCode.RankProperty_Same };
			m_rankPropertiesSent = true;
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_RANK_PROPERTY, packet);
		}

		/// <summary>A ranking's users, best first; RankRecord_Request_Wait_More within a minute of the last answer.</summary>
		void SendRankRecord(int hostId, TableHeader.Enum_RankingType type)
		{
			DateTime last;
			if (m_rankRecordSent.TryGetValue(type, out last) && DateTime.UtcNow - last < TimeSpan.FromMinutes(1))
			{
				Send(hostId, ProudNetInfo.GS_TO_C_ACK_RANK_RECORD, new Pack_RankRecord { code = ErrCode.RankRecord_Request_Wait_More, rankType = type });
				return;
			}
			m_rankRecordSent[type] = DateTime.UtcNow;
			var packet = new Pack_RankRecord { code = ErrCode.Success, rankType = type };
			Account.Ranking ranking = m_account.rankings.Find(r => RankType(r.type) == type);
			if (ranking != null)
			{
				ranking.users.Sort((a, b) => b.score.CompareTo(a.score));
				foreach (Account.RankUser user in ranking.users)
					packet.list.Add(new RankUserItem { SessionID = user.sessionId, NickName = user.nickname, Score = user.score });
			}
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_RANK_RECORD, packet);
		}
	}
}
