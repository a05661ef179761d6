// Stand-in for the game server: it is not rebuilt here. It listens at the address in the game's
// settings (this machine) and answers each request the game's network frame sends with the packet
// its handlers expect, computed from the request, the game's tables and one account. It keeps
// its state in memory for the run; its clock is this machine's (UTC).
using System;
using System.Collections.Generic;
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

		public GameServer(string accountPath)
		{
			DateTime now = DateTime.UtcNow;
			m_account = Account.Load(accountPath);
			m_player = new Player
			{
				SessionID = m_account.sessionId, NickName = m_account.nickname, FBUserID = m_account.socialId, Level = m_account.level,
				Chip = m_account.chips, Cash = m_account.cash, Stamina = m_account.stamina, StaminaTime = new DateTime(Account.Ago(now, m_account.staminaAgo)),
			};
			foreach (Account.Item item in m_account.items)
				m_items.Add(new GameItem { TableID = item.tableId, DurablePoint = item.durable });
			foreach (Account.PeriodReward reward in m_account.periodRewards)
				m_periodRewards.Add(new PeriodRewardItem { TableID = reward.tableId, LastUpdatedTime = Account.Ago(now, reward.claimedAgo) });
			foreach (Account.Ranking ranking in m_account.rankings)
				m_rankProperties.Add(new RankProperty { rankType = RankType(ranking.type), periodNumber = ranking.period, endDateTicks = Account.Ago(now, "-" + ranking.endsIn) });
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
						break;
					case ProudNetInfo.C_TO_GS_REQ_STAMINA:
						SendPlayerData(hostId);
						break;
					case ProudNetInfo.C_TO_GS_REQ_RANK_PROPERTY:
						SendRankProperty(hostId, args.GetProperty("isForce").GetBoolean());
						break;
					case ProudNetInfo.C_TO_GS_REQ_RANK_RECORD:
						SendRankRecord(hostId, RankType(args.GetProperty("rankType").GetString()));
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
			Send(hostId, ProudNetInfo.GS_TO_C_ACK_MY_PLAYER_DATA, new Pack_MyPlayerData
			{
				player = m_player, items = m_items, serverTime = DateTime.UtcNow.Ticks, challengeHeartTestGroup = m_account.challengeHeartTestGroup,
			});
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
