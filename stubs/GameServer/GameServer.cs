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
				switch (message.id)
				{
					case ProudNetInfo.C_TO_GS_REQ_MY_PLAYER_DATA:
					case ProudNetInfo.C_TO_GS_REQ_STAMINA:
						SendPlayerData(hostId);
						break;
					case ProudNetInfo.C_TO_GS_NOTIFY_EXTEND_CHECK_PING_TIME:
						Console.WriteLine("GameServer: ping wait " + (args.GetProperty("extend").GetBoolean() ? "extended" : "normal"));
						break;
					default:
						Console.WriteLine("GameServer: no answer for " + message.id);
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
	}
}
