/// <summary>
/// Holds several small Unity components used by the game. PlayGameManager is a scene-persistent
/// singleton that signs the player in to Play Games through the Prime31 plugin. It keeps a table of
/// tiered achievements per game event and syncs their progress from server metadata. It sends
/// queued unlock or increment requests one at a time, and each result callback from the plugin
/// sends the next queued entry. RandomGenerator replays a seeded list of floats, and the other
/// components adjust shaders, texture rects, scales, SDK settings and panel constraints at start or
/// on demand.
/// </summary>
public class PlayGameManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Progress record for one achievement. currstep counts steps confirmed locally or synced from
	/// the server. nextstep is the step count that completes it, and 1 means a one-shot unlock.
	/// next holds the id of the following tier in the same chain, or is empty for the last tier.
	/// </summary>
	public class iAchievement
	{
		public string idnr;
		public string next;
		public int currstep;
		public int nextstep;
		public int point;
		/// <summary>
		/// Set from the server's last-updated timestamp during the metadata sync;
		/// SetBaseAchievementStep treats a value above zero as proof that a one-shot achievement is
		/// already unlocked.
		/// </summary>
		public double lastUpdateTime;
		/// <summary>
		/// Game event that advances this achievement; AchievementIncrement selects entries by
		/// comparing this field.
		/// </summary>
		public PlayGameManager.eAchievementEvent evt;
	}
	public enum eAchievementEvent
	{
		None,
		WinClassic,
		WinRush,
		FreeRoulettle,
		PremiumRoulettle
	}
	/// <summary>
	/// Assigned in every Awake without a duplicate check, so the last instance to wake becomes
	/// Instance.
	/// </summary>
	private static PlayGameManager m_instance;
	/// <summary>
	/// Set to true on a successful authentication and never cleared in this class;
	/// AchievementIncrement drops every event until it is set.
	/// </summary>
	private bool m_isConnected;
	/// <summary>
	/// Records that the achievement UI was requested while signed out, so
	/// authenticationSucceededEvent can open it once login completes.
	/// </summary>
	private bool m_isShowAchievement;
	/// <summary>
	/// Keyed by achievement id; filled once in Awake, then changed in place by the sync, unlock and
	/// increment paths.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, PlayGameManager.iAchievement> m_dicAchievement = new System.Collections.Generic.Dictionary<string, PlayGameManager.iAchievement>();
	/// <summary>
	/// FIFO queue of achievement ids waiting for a plugin call. UpdateAchievement sends only the
	/// head, and the next entry goes out when the plugin reports back, so requests never overlap.
	/// An id can appear several times if its event fires again before the earlier request is sent.
	/// </summary>
	private System.Collections.Generic.List<string> m_arrSendAchievement = new System.Collections.Generic.List<string>();
	public static PlayGameManager Instance
	{
		get
		{
			return PlayGameManager.m_instance;
		}
	}
	/// <summary>
	/// Builds the achievement table before Start or any plugin callback can read it.
	/// DontDestroyOnLoad keeps the queue and the login state alive across scene loads.
	/// </summary>
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		PlayGameManager.m_instance = this;
		this.SetAchievementAndroid();
	}
	/// <summary>
	/// Auto-login runs only on the first launch. The PlayerPrefs flag is written before the delayed
	/// call, so later launches sign in only through ShowAchievementUI or LoginPlayGame. Invoke
	/// finds the method by its name string, so renaming LoginPlayGame would break this call without
	/// any compile error.
	/// </summary>
	private void Start()
	{
		Prime31.PlayGameServices.enableDebugLog(false);
		if (!UnityEngine.PlayerPrefs.HasKey("PlayGameLogined"))
		{
			UnityEngine.PlayerPrefs.SetInt("PlayGameLogined", 1);
			base.Invoke("LoginPlayGame", 0.5f);
		}
	}
	/// <summary>
	/// Subscribes every plugin callback. OnDisable must remove exactly the same set, or a disabled
	/// manager keeps receiving events.
	/// </summary>
	private void OnEnable()
	{
		Prime31.GPGManager.authenticationSucceededEvent += new System.Action<string>(this.authenticationSucceededEvent);
		Prime31.GPGManager.authenticationFailedEvent += new System.Action<string>(this.authenticationFailedEvent);
		Prime31.GPGManager.licenseCheckFailedEvent += new System.Action(this.licenseCheckFailedEvent);
		Prime31.GPGManager.profileImageLoadedAtPathEvent += new System.Action<string>(this.profileImageLoadedAtPathEvent);
		Prime31.GPGManager.finishedSharingEvent += new System.Action<string>(this.finishedSharingEvent);
		Prime31.GPGManager.loadPlayerCompletedEvent += new System.Action<Prime31.GPGPlayerInfo, string>(this.loadPlayerCompletedEvent);
		Prime31.GPGManager.userSignedOutEvent += new System.Action(this.userSignedOutEvent);
		Prime31.GPGManager.loadPlayerStatsSucceededEvent += new System.Action<System.Collections.Generic.Dictionary<string, object>>(this.loadPlayerStatsSucceededEvent);
		Prime31.GPGManager.loadPlayerStatsFailedEvent += new System.Action<string>(this.loadPlayerStatsFailedEvent);
		Prime31.GPGManager.reloadDataForKeyFailedEvent += new System.Action<string>(this.reloadDataForKeyFailedEvent);
		Prime31.GPGManager.reloadDataForKeySucceededEvent += new System.Action<string>(this.reloadDataForKeySucceededEvent);
		Prime31.GPGManager.unlockAchievementFailedEvent += new System.Action<string, string>(this.unlockAchievementFailedEvent);
		Prime31.GPGManager.unlockAchievementSucceededEvent += new System.Action<string, bool>(this.unlockAchievementSucceededEvent);
		Prime31.GPGManager.incrementAchievementFailedEvent += new System.Action<string, string>(this.incrementAchievementFailedEvent);
		Prime31.GPGManager.incrementAchievementSucceededEvent += new System.Action<string, bool>(this.incrementAchievementSucceededEvent);
		Prime31.GPGManager.revealAchievementFailedEvent += new System.Action<string, string>(this.revealAchievementFailedEvent);
		Prime31.GPGManager.revealAchievementSucceededEvent += new System.Action<string>(this.revealAchievementSucceededEvent);
		Prime31.GPGManager.submitScoreFailedEvent += new System.Action<string, string>(this.submitScoreFailedEvent);
		Prime31.GPGManager.submitScoreSucceededEvent += new System.Action<string, System.Collections.Generic.Dictionary<string, object>>(this.submitScoreSucceededEvent);
		Prime31.GPGManager.loadScoresFailedEvent += new System.Action<string, string>(this.loadScoresFailedEvent);
		Prime31.GPGManager.loadScoresSucceededEvent += new System.Action<System.Collections.Generic.List<Prime31.GPGScore>>(this.loadScoresSucceededEvent);
		Prime31.GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent += new System.Action<Prime31.GPGScore>(this.loadCurrentPlayerLeaderboardScoreSucceededEvent);
		Prime31.GPGManager.loadCurrentPlayerLeaderboardScoreFailedEvent += new System.Action<string, string>(this.loadCurrentPlayerLeaderboardScoreFailedEvent);
		Prime31.GPGManager.allEventsLoadedEvent += new System.Action<System.Collections.Generic.List<Prime31.GPGEvent>>(this.allEventsLoadedEvent);
		Prime31.GPGManager.questListLauncherAcceptedQuestEvent += new System.Action<Prime31.GPGQuest>(this.questListLauncherAcceptedQuestEvent);
		Prime31.GPGManager.questClaimedRewardsForQuestMilestoneEvent += new System.Action<Prime31.GPGQuestMilestone>(this.questClaimedRewardsForQuestMilestoneEvent);
		Prime31.GPGManager.questCompletedEvent += new System.Action<Prime31.GPGQuest>(this.questCompletedEvent);
		Prime31.GPGManager.allQuestsLoadedEvent += new System.Action<System.Collections.Generic.List<Prime31.GPGQuest>>(this.allQuestsLoadedEvent);
	}
	/// <summary>
	/// Unsubscribing with a new delegate instance still works, because delegate equality compares
	/// the target and the method.
	/// </summary>
	private void OnDisable()
	{
		Prime31.GPGManager.authenticationSucceededEvent -= new System.Action<string>(this.authenticationSucceededEvent);
		Prime31.GPGManager.authenticationFailedEvent -= new System.Action<string>(this.authenticationFailedEvent);
		Prime31.GPGManager.licenseCheckFailedEvent -= new System.Action(this.licenseCheckFailedEvent);
		Prime31.GPGManager.profileImageLoadedAtPathEvent -= new System.Action<string>(this.profileImageLoadedAtPathEvent);
		Prime31.GPGManager.finishedSharingEvent -= new System.Action<string>(this.finishedSharingEvent);
		Prime31.GPGManager.loadPlayerCompletedEvent -= new System.Action<Prime31.GPGPlayerInfo, string>(this.loadPlayerCompletedEvent);
		Prime31.GPGManager.userSignedOutEvent -= new System.Action(this.userSignedOutEvent);
		Prime31.GPGManager.loadPlayerStatsSucceededEvent -= new System.Action<System.Collections.Generic.Dictionary<string, object>>(this.loadPlayerStatsSucceededEvent);
		Prime31.GPGManager.loadPlayerStatsFailedEvent -= new System.Action<string>(this.loadPlayerStatsFailedEvent);
		Prime31.GPGManager.reloadDataForKeyFailedEvent -= new System.Action<string>(this.reloadDataForKeyFailedEvent);
		Prime31.GPGManager.reloadDataForKeySucceededEvent -= new System.Action<string>(this.reloadDataForKeySucceededEvent);
		Prime31.GPGManager.unlockAchievementFailedEvent -= new System.Action<string, string>(this.unlockAchievementFailedEvent);
		Prime31.GPGManager.unlockAchievementSucceededEvent -= new System.Action<string, bool>(this.unlockAchievementSucceededEvent);
		Prime31.GPGManager.incrementAchievementFailedEvent -= new System.Action<string, string>(this.incrementAchievementFailedEvent);
		Prime31.GPGManager.incrementAchievementSucceededEvent -= new System.Action<string, bool>(this.incrementAchievementSucceededEvent);
		Prime31.GPGManager.revealAchievementFailedEvent -= new System.Action<string, string>(this.revealAchievementFailedEvent);
		Prime31.GPGManager.revealAchievementSucceededEvent -= new System.Action<string>(this.revealAchievementSucceededEvent);
		Prime31.GPGManager.submitScoreFailedEvent -= new System.Action<string, string>(this.submitScoreFailedEvent);
		Prime31.GPGManager.submitScoreSucceededEvent -= new System.Action<string, System.Collections.Generic.Dictionary<string, object>>(this.submitScoreSucceededEvent);
		Prime31.GPGManager.loadScoresFailedEvent -= new System.Action<string, string>(this.loadScoresFailedEvent);
		Prime31.GPGManager.loadScoresSucceededEvent -= new System.Action<System.Collections.Generic.List<Prime31.GPGScore>>(this.loadScoresSucceededEvent);
		Prime31.GPGManager.loadCurrentPlayerLeaderboardScoreSucceededEvent -= new System.Action<Prime31.GPGScore>(this.loadCurrentPlayerLeaderboardScoreSucceededEvent);
		Prime31.GPGManager.loadCurrentPlayerLeaderboardScoreFailedEvent -= new System.Action<string, string>(this.loadCurrentPlayerLeaderboardScoreFailedEvent);
		Prime31.GPGManager.allEventsLoadedEvent -= new System.Action<System.Collections.Generic.List<Prime31.GPGEvent>>(this.allEventsLoadedEvent);
		Prime31.GPGManager.questListLauncherAcceptedQuestEvent -= new System.Action<Prime31.GPGQuest>(this.questListLauncherAcceptedQuestEvent);
		Prime31.GPGManager.questClaimedRewardsForQuestMilestoneEvent -= new System.Action<Prime31.GPGQuestMilestone>(this.questClaimedRewardsForQuestMilestoneEvent);
		Prime31.GPGManager.questCompletedEvent -= new System.Action<Prime31.GPGQuest>(this.questCompletedEvent);
		Prime31.GPGManager.allQuestsLoadedEvent -= new System.Action<System.Collections.Generic.List<Prime31.GPGQuest>>(this.allQuestsLoadedEvent);
	}
	/// <summary>
	/// The five arrays are parallel and read with the same index, so each must have as many entries
	/// as ids. Achievements form chains of three per event. The first tier needs 1 step. The later
	/// tiers need 100 and 1000 steps for the win events, or 100 and 200 for the roulette events.
	/// </summary>
	private void SetAchievementAndroid()
	{
		string[] ids = new string[]
		{
			"<ACHIEVEMENT_ID_01>",
			"<ACHIEVEMENT_ID_02>",
			"<ACHIEVEMENT_ID_03>",
			"<ACHIEVEMENT_ID_04>",
			"<ACHIEVEMENT_ID_05>",
			"<ACHIEVEMENT_ID_06>",
			"<ACHIEVEMENT_ID_07>",
			"<ACHIEVEMENT_ID_08>",
			"<ACHIEVEMENT_ID_09>",
			"<ACHIEVEMENT_ID_10>",
			"<ACHIEVEMENT_ID_11>",
			"<ACHIEVEMENT_ID_12>"
		};
		// Each entry names the next tier of the same chain; an empty string marks the last tier.
		string[] nextIds = new string[]
		{
			"<ACHIEVEMENT_ID_02>",
			"<ACHIEVEMENT_ID_03>",
			string.Empty,
			"<ACHIEVEMENT_ID_05>",
			"<ACHIEVEMENT_ID_06>",
			string.Empty,
			"<ACHIEVEMENT_ID_08>",
			"<ACHIEVEMENT_ID_09>",
			string.Empty,
			"<ACHIEVEMENT_ID_11>",
			"<ACHIEVEMENT_ID_12>",
			string.Empty
		};
		PlayGameManager.eAchievementEvent[] events = new PlayGameManager.eAchievementEvent[]
		{
			PlayGameManager.eAchievementEvent.WinClassic,
			PlayGameManager.eAchievementEvent.WinClassic,
			PlayGameManager.eAchievementEvent.WinClassic,
			PlayGameManager.eAchievementEvent.WinRush,
			PlayGameManager.eAchievementEvent.WinRush,
			PlayGameManager.eAchievementEvent.WinRush,
			PlayGameManager.eAchievementEvent.FreeRoulettle,
			PlayGameManager.eAchievementEvent.FreeRoulettle,
			PlayGameManager.eAchievementEvent.FreeRoulettle,
			PlayGameManager.eAchievementEvent.PremiumRoulettle,
			PlayGameManager.eAchievementEvent.PremiumRoulettle,
			PlayGameManager.eAchievementEvent.PremiumRoulettle
		};
		int[] points = new int[]
		{
			30,
			70,
			150,
			30,
			70,
			150,
			30,
			70,
			145,
			30,
			70,
			150
		};
		// A step count of 1 makes UpdateAchievement unlock the achievement directly instead of
		// incrementing it.
		int[] steps = new int[]
		{
			1,
			100,
			1000,
			1,
			100,
			1000,
			1,
			100,
			200,
			1,
			100,
			200
		};
		// Dictionary.Add throws on a repeated key, so every id in ids must be unique.
		for (int i = 0; i < ids.Length; i++)
		{
			PlayGameManager.iAchievement iAchievement = new PlayGameManager.iAchievement();
			iAchievement.idnr = ids[i];
			iAchievement.next = nextIds[i];
			iAchievement.currstep = 0;
			iAchievement.nextstep = steps[i];
			iAchievement.point = points[i];
			iAchievement.evt = events[i];
			this.m_dicAchievement.Add(ids[i], iAchievement);
		}
	}
	/// <summary>
	/// Opens the achievement list that ShowAchievementUI deferred. The flag is cleared first, so
	/// each request opens the list only once.
	/// </summary>
	private void authenticationSucceededEvent(string param)
	{
		this.eLog(this.m_isShowAchievement + ", authenticationSucceededEvent: " + param);
		if (this.m_isShowAchievement)
		{
			this.m_isShowAchievement = false;
			Prime31.PlayGameServices.showAchievements();
		}
		this.m_isConnected = true;
		// Records that a sign-in has succeeded at least once on this device; the key is written
		// only the first time.
		if (!UnityEngine.PlayerPrefs.HasKey("PlayGameServicesLogin"))
		{
			UnityEngine.PlayerPrefs.SetInt("PlayGameServicesLogin", 1);
		}
	}
	private void authenticationFailedEvent(string error)
	{
		this.eLog("authenticationFailedEvent: " + error);
	}
	private void licenseCheckFailedEvent()
	{
		this.eLog("licenseCheckFailedEvent");
	}
	private void profileImageLoadedAtPathEvent(string path)
	{
		this.eLog("profileImageLoadedAtPathEvent: " + path);
	}
	private void finishedSharingEvent(string errorOrNull)
	{
		this.eLog("finishedSharingEvent. errorOrNull param: " + errorOrNull);
	}
	private void loadPlayerCompletedEvent(Prime31.GPGPlayerInfo playerInfo, string error)
	{
		// Passes false to the network frame's ping-time notification on every completion, whether
		// it carries player info or an error.
		Singleton<GameObjectNetworkFrame>.Instance.RequestNotifyExtendCheckPingTime(false);
		this.eLog("loadPlayerCompletedEvent: ");
		if (playerInfo != null)
		{
			Prime31.Utils.logObject(playerInfo);
		}
		else
		{
			UnityEngine.Debug.Log(error);
		}
	}
	private void userSignedOutEvent()
	{
		this.eLog("userSignedOutEvent");
	}
	private void loadPlayerStatsSucceededEvent(System.Collections.Generic.Dictionary<string, object> stats)
	{
		this.eLog("loadPlayerStatsSucceededEvent");
		Prime31.Utils.logObject(stats);
	}
	private void loadPlayerStatsFailedEvent(string error)
	{
		this.eLog("loadPlayerStatsFailedEvent: " + error);
	}
	private void reloadDataForKeyFailedEvent(string error)
	{
		this.eLog("reloadDataForKeyFailedEvent: " + error);
	}
	private void reloadDataForKeySucceededEvent(string param)
	{
		this.eLog("reloadDataForKeySucceededEvent: " + param);
		// Only the all-achievement-metadata key triggers a progress sync; other reloaded keys are
		// only logged.
		if (param == "GPGModelAllAchievementMetadataKey")
		{
			System.Collections.Generic.List<Prime31.GPGAchievementMetadata> allAchievementMetadata = Prime31.PlayGameServices.getAllAchievementMetadata();
			foreach (Prime31.GPGAchievementMetadata current in allAchievementMetadata)
			{
				// Metadata for ids that are not in the local table is ignored.
				if (current.achievementId != null && this.m_dicAchievement.ContainsKey(current.achievementId))
				{
					PlayGameManager.iAchievement iAchievement = this.m_dicAchievement[current.achievementId];
					// Server progress overwrites local progress, so steps counted locally but
					// never confirmed by the server are discarded.
					iAchievement.currstep = current.completedSteps;
					iAchievement.lastUpdateTime = current.lastUpdatedTimestamp;
					// A finished incremental achievement is clamped to the local nextstep, so
					// AchievementIncrement stops queuing it even if the server's step total
					// differs. For example, 1000 completed of 1000 sets currstep to the local
					// 1000. If numberOfSteps is zero, the check is skipped.
					if (current.numberOfSteps > 0 && current.completedSteps >= current.numberOfSteps)
					{
						iAchievement.currstep = iAchievement.nextstep;
					}
					// iAchievement is a class, so this stores the same reference the lines above
					// already changed.
					this.m_dicAchievement[current.achievementId] = iAchievement;
					// For one-shot entries, completion is decided by the timestamp in
					// SetBaseAchievementStep, not by the step counts.
					if (iAchievement.nextstep <= 1)
					{
						this.SetBaseAchievementStep(current.achievementId);
					}
				}
			}
		}
	}
	/// <summary>
	/// A failure still moves the queue on. The failed id has already been removed, so it is not
	/// retried.
	/// </summary>
	private void unlockAchievementFailedEvent(string achievementId, string error)
	{
		this.eLog("unlockAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
		this.UpdateAchievement();
	}
	/// <summary>
	/// Sends the next queued id. For one-shot entries, the local count was already raised when the
	/// unlock was sent.
	/// </summary>
	private void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
	{
		this.eLog("unlockAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
		this.UpdateAchievement();
	}
	private void incrementAchievementFailedEvent(string achievementId, string error)
	{
		this.eLog("incrementAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
		this.UpdateAchievement();
	}
	/// <summary>
	/// Local progress rises only when the server confirms the increment, so the bound check in
	/// AchievementIncrement uses confirmed progress. A failed increment leaves the count unchanged.
	/// </summary>
	private void incrementAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
	{
		PlayGameManager.iAchievement iAchievement;
		if (this.m_dicAchievement.TryGetValue(achievementId, out iAchievement))
		{
			iAchievement.currstep++;
			this.m_dicAchievement[achievementId] = iAchievement;
		}
		this.UpdateAchievement();
		this.eLog("incrementAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
	}
	private void revealAchievementFailedEvent(string achievementId, string error)
	{
		this.eLog("revealAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
	}
	private void revealAchievementSucceededEvent(string achievementId)
	{
		this.eLog("revealAchievementSucceededEvent: " + achievementId);
	}
	private void submitScoreFailedEvent(string leaderboardId, string error)
	{
		this.eLog("submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
	}
	private void submitScoreSucceededEvent(string leaderboardId, System.Collections.Generic.Dictionary<string, object> scoreReport)
	{
		this.eLog("submitScoreSucceededEvent");
		Prime31.Utils.logObject(scoreReport);
	}
	private void loadScoresFailedEvent(string leaderboardId, string error)
	{
		this.eLog("loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
	}
	private void loadScoresSucceededEvent(System.Collections.Generic.List<Prime31.GPGScore> scores)
	{
		this.eLog("loadScoresSucceededEvent");
		Prime31.Utils.logObject(scores);
	}
	private void loadCurrentPlayerLeaderboardScoreSucceededEvent(Prime31.GPGScore score)
	{
		this.eLog("loadCurrentPlayerLeaderboardScoreSucceededEvent");
		Prime31.Utils.logObject(score);
	}
	private void loadCurrentPlayerLeaderboardScoreFailedEvent(string leaderboardId, string error)
	{
		this.eLog("loadCurrentPlayerLeaderboardScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
	}
	private void allEventsLoadedEvent(System.Collections.Generic.List<Prime31.GPGEvent> events)
	{
		this.eLog("allEventsLoadedEvent: " + events.Count);
	}
	private void questListLauncherAcceptedQuestEvent(Prime31.GPGQuest quest)
	{
		this.eLog("questListLauncherAcceptedQuestEvent");
		Prime31.Utils.logObject(quest);
	}
	private void questClaimedRewardsForQuestMilestoneEvent(Prime31.GPGQuestMilestone milestone)
	{
		this.eLog("questClaimedRewardsForQuestMilestoneEvent");
		Prime31.Utils.logObject(milestone);
	}
	private void questCompletedEvent(Prime31.GPGQuest quest)
	{
		this.eLog("questCompletedEvent");
		Prime31.Utils.logObject(quest);
	}
	private void allQuestsLoadedEvent(System.Collections.Generic.List<Prime31.GPGQuest> quests)
	{
		this.eLog("allQuestsLoadedEvent : " + quests.Count);
	}
	/// <summary>
	/// When signed out, the request is stored in m_isShowAchievement and fulfilled by
	/// authenticationSucceededEvent. If that sign-in fails, the flag stays set, and the list opens
	/// after the next login that succeeds.
	/// </summary>
	public void ShowAchievementUI()
	{
		this.eLog("ShowAchievementUI");
		if (!Prime31.PlayGameServices.isSignedIn())
		{
			this.m_isShowAchievement = true;
			this.LoginPlayGame();
		}
		else
		{
			Prime31.PlayGameServices.showAchievements();
		}
	}
	/// <summary>
	/// Does nothing if already signed in. The result arrives later through
	/// authenticationSucceededEvent or authenticationFailedEvent.
	/// </summary>
	public void LoginPlayGame()
	{
		this.eLog("LoginPlayGame");
		if (!Prime31.PlayGameServices.isSignedIn())
		{
			this.eLog("try authenticate");
			Prime31.PlayGameServices.authenticate();
		}
	}
	/// <summary>
	/// Queues every achievement tied to this event whose local progress is below its target, then
	/// sends the first queued id. For example, after WinClassic with currsteps 1, 40 and 40 against
	/// targets 1, 100 and 1000, only the second and third tiers are queued, because 1 + 1 exceeds
	/// 1.
	/// </summary>
	public void AchievementIncrement(PlayGameManager.eAchievementEvent evt)
	{
		// Events that arrive before the first successful login are dropped, not queued for later.
		if (!this.m_isConnected)
		{
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<string, PlayGameManager.iAchievement> current in this.m_dicAchievement)
		{
			if (current.Value.evt == evt && current.Value.currstep + 1 <= current.Value.nextstep)
			{
				this.m_arrSendAchievement.Add(current.Value.idnr);
			}
		}
		this.UpdateAchievement();
	}
	/// <summary>
	/// Sends at most one request per call, taken from the head of the queue. Later entries wait
	/// until that request's success or failure callback calls this method again. A one-step
	/// achievement is counted locally as soon as it is unlocked. A multi-step achievement is
	/// incremented by one and counted only when incrementAchievementSucceededEvent arrives.
	/// </summary>
	private void UpdateAchievement()
	{
		if (this.m_arrSendAchievement.Count > 0)
		{
			string achievementId = this.m_arrSendAchievement[0];
			// An id missing from the table is still removed below, so the queue cannot get stuck
			// on it.
			if (this.m_dicAchievement.ContainsKey(achievementId))
			{
				PlayGameManager.iAchievement iAchievement = this.m_dicAchievement[achievementId];
				this.eLog("PlayGameServices.incrementEvent: " + achievementId);
				int numSteps = 1;
				if (iAchievement.nextstep <= 1)
				{
					iAchievement.currstep++;
					this.m_dicAchievement[achievementId] = iAchievement;
					Prime31.PlayGameServices.unlockAchievement(achievementId, true);
				}
				else
				{
					Prime31.PlayGameServices.incrementAchievement(achievementId, numSteps);
				}
			}
			// The head is removed whether or not a request was sent for it.
			this.m_arrSendAchievement.RemoveAt(0);
		}
	}
	/// <summary>
	/// Marks a one-shot achievement as complete when the server reports a last-update time for it,
	/// so it is not queued again. The indexer throws if origin is missing, and the only caller
	/// checks the key first.
	/// </summary>
	private void SetBaseAchievementStep(string origin)
	{
		PlayGameManager.iAchievement iAchievement = this.m_dicAchievement[origin];
		if (iAchievement.lastUpdateTime > 0.0)
		{
			iAchievement.currstep = iAchievement.nextstep;
			this.m_dicAchievement[origin] = iAchievement;
		}
	}
	private void eLog(string msg)
	{
	}
}
/// <summary>
/// Replays a fixed list of seeded random floats, so callers using the same seed and count get the
/// same values in the same order.
/// </summary>
public class RandomGenerator
{
	/// <summary>
	/// Read position for GetValue; it wraps back to 0 after the last entry.
	/// </summary>
	private int m_nIndex;
	private System.Collections.Generic.List<float> m_listValues = new System.Collections.Generic.List<float>();
	/// <summary>
	/// Seeds Unity's global generator and draws count values in [0,1]. It then reseeds from the
	/// tick count, so later global random calls do not follow the fixed seed.
	/// </summary>
	public void Init(int seed, int count)
	{
		UnityEngine.Random.seed = seed;
		this.m_listValues.Clear();
		for (int i = 0; i < count; i++)
		{
			this.m_listValues.Add(UnityEngine.Random.value);
		}
		UnityEngine.Random.seed = System.Environment.TickCount;
	}
	public void Clear()
	{
		this.m_listValues.Clear();
		this.m_nIndex = 0;
	}
	/// <summary>
	/// Reads the list in a cycle: with 3 values, the reads use entries 0, 1, 2, 0 and so on. With
	/// an empty list the indexer throws, so Init with a count above zero must run first.
	/// </summary>
	private float GetValue()
	{
		if (this.m_nIndex >= this.m_listValues.Count)
		{
			this.m_nIndex = 0;
		}
		return this.m_listValues[this.m_nIndex++];
	}
	/// <summary>
	/// Maps a stored value v to min + v*(max-min). For example, v = 0.25 over 10..20 gives 12.5.
	/// </summary>
	public float GetRange(float min, float max)
	{
		return this.GetValue() * (max - min) + min;
	}
	/// <summary>
	/// Floors the mapped value, so the result is max only when v is exactly 1. For example, v =
	/// 0.99 over 0..6 gives 5.94, which floors to 5.
	/// </summary>
	public int GetRange(int min, int max)
	{
		float value = this.GetValue() * (max - min) + min;
		return UnityEngine.Mathf.FloorToInt(value);
	}
	/// <summary>
	/// Reads by an explicit index without moving the read position, wrapping it by the list length.
	/// With 10 values, index 13 reads entry 3.
	/// </summary>
	public int GetRange(int index, int min, int max)
	{
		index %= this.m_listValues.Count;
		float value = this.m_listValues[index] * (max - min) + min;
		return UnityEngine.Mathf.FloorToInt(value);
	}
}
/// <summary>
/// Looks up the shader by the name of the one already assigned and assigns the result back. The
/// material is the shared one, so every renderer that uses it sees the change.
/// </summary>
public class RefreshShader : UnityEngine.MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Renderer component = base.GetComponent<UnityEngine.Renderer>();
		component.sharedMaterial.shader = UnityEngine.Shader.Find(component.sharedMaterial.shader.name);
	}
}
/// <summary>
/// Crops a UITexture sideways to match its widget's aspect. The uvRect width becomes width/height
/// and x centres that window; a 300x600 widget gives width 0.5 and x 0.25. It runs only once, in
/// Start, so later size changes are not applied.
/// </summary>
[UnityEngine.RequireComponent(typeof(UITexture))]
public class RenderTextureAspectCtrl : UnityEngine.MonoBehaviour
{
	private UITexture uiTexture;
	private void Start()
	{
		this.uiTexture = base.gameObject.GetComponent<UITexture>();
		if (null != this.uiTexture)
		{
			UnityEngine.Rect uvRect = this.uiTexture.uvRect;
			// The float cast avoids integer division, which would give 0 for any widget narrower
			// than it is tall.
			float aspect = (float)this.uiTexture.width / this.uiTexture.height;
			float x = (1f - aspect) * 0.5f;
			uvRect.width = aspect;
			uvRect.x = x;
			this.uiTexture.uvRect = uvRect;
		}
	}
}
/// <summary>
/// In Awake, applies the scale of the first data entry whose short-to-long side ratio matches the
/// screen to every target transform. If no entry matches, the scales stay as authored.
/// </summary>
public class ResolutionScaleCtrl : UnityEngine.MonoBehaviour
{
	[System.Serializable]
	private class TargetData
	{
		/// <summary>
		/// Only the ratio of width to height is compared, not the absolute size.
		/// </summary>
		public int width = 1;
		public int height = 1;
		public UnityEngine.Vector3 targetScale = UnityEngine.Vector3.one;
	}
	[UnityEngine.SerializeField]
	private UnityEngine.Transform[] targetTrans;
	[UnityEngine.SerializeField]
	private ResolutionScaleCtrl.TargetData[] data;
	private void Awake()
	{
		float screenRate = this.GetScreenRate(UnityEngine.Screen.width, UnityEngine.Screen.height);
		for (int i = 0, num = this.data.Length; i < num; i++)
		{
			if (this.IsEqual(this.GetScreenRate(this.data[i].width, this.data[i].height), screenRate))
			{
				UnityEngine.Vector3 targetScale = this.data[i].targetScale;
				for (int j = 0, num2 = this.targetTrans.Length; j < num2; j++)
				{
					this.targetTrans[j].localScale = targetScale;
				}
				// Stops at the first matching entry, so entries listed earlier take priority.
				break;
			}
		}
	}
	/// <summary>
	/// Divides the shorter side by the longer, so orientation does not matter: 1920x1080 and
	/// 1080x1920 both give 0.5625.
	/// </summary>
	private float GetScreenRate(int width, int height)
	{
		int longSide = UnityEngine.Mathf.Max(width, height);
		int shortSide = UnityEngine.Mathf.Min(width, height);
		return (float)shortSide / longSide;
	}
	/// <summary>
	/// The 0.001 tolerance lets nearly equal ratios match, for example 0.5625 and 0.563.
	/// </summary>
	private bool IsEqual(float a1, float a2)
	{
		return UnityEngine.Mathf.Abs(a1 - a2) < 0.001f;
	}
}
/// <summary>
/// Keeps the first instance alive across scenes and maps a server type to a placement name and an
/// SDK key.
/// </summary>
public class TapjoyManager : UnityEngine.MonoBehaviour
{
	public enum serverType
	{
		DEV,
		BP_QA,
		MC_QA,
		REVIEW,
		LIVE
	}
	private static TapjoyManager m_instance;
	public static TapjoyManager Instance
	{
		get
		{
			return TapjoyManager.m_instance;
		}
	}
	public string TJPlacementName
	{
		get;
		set;
	}
	public string TJSDKKey
	{
		get;
		set;
	}
	private void Awake()
	{
		// A later instance does not replace the first one and is not destroyed here.
		if (TapjoyManager.m_instance == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
			TapjoyManager.m_instance = this;
		}
	}
	public void SetTapjoy(TapjoyManager.serverType type)
	{
		// Does nothing until some instance has run Awake.
		if (TapjoyManager.m_instance != null)
		{
			// A value not listed below leaves both properties unchanged.
			switch (type)
			{
			case TapjoyManager.serverType.DEV:
				this.TJPlacementName = "RewardCenter_Dev";
				this.TJSDKKey = "<TAPJOY_SDK_KEY_DEV>";
				break;
			case TapjoyManager.serverType.BP_QA:
				this.TJPlacementName = "RewardCenter";
				this.TJSDKKey = "<TAPJOY_SDK_KEY_DEV>";
				break;
			case TapjoyManager.serverType.MC_QA:
				this.TJPlacementName = "AK Android Cash Offerwall";
				this.TJSDKKey = "<TAPJOY_SDK_KEY_QA>";
				break;
			case TapjoyManager.serverType.REVIEW:
				this.TJPlacementName = "AK Android Cash Offerwall";
				this.TJSDKKey = "<TAPJOY_SDK_KEY_REVIEW>";
				break;
			case TapjoyManager.serverType.LIVE:
				this.TJPlacementName = "AK Android Cash Offerwall";
				this.TJSDKKey = "<TAPJOY_SDK_KEY_LIVE>";
				break;
			}
		}
	}
}
/// <summary>
/// Gates a group of child UIObjectConstraintData items behind a predicate supplied by the caller.
/// Activate stores the predicate and collects the matching children once. Each ExecuteConstraint
/// call then evaluates the predicate, shows or hides the blocking panel, and sends any state change
/// to the children.
/// </summary>
public class UIObjectConstraintCtrler : UnityEngine.MonoBehaviour
{
	public enum Type
	{
		Level,
		Mode,
		TutoField,
		OnlyTutoField,
		OfflineField
	}
	/// <summary>
	/// Predicate that decides, for a given value, whether the constraint applies.
	/// </summary>
	public delegate bool delegateFunc(int value);
	[UnityEngine.SerializeField]
	private UIPanel uiCollider;
	[UnityEngine.SerializeField]
	private UIObjectConstraintCtrler.Type applyType;
	/// <summary>
	/// Ensures children are collected only once, so children added later are not picked up.
	/// </summary>
	private bool m_isLoaded;
	/// <summary>
	/// Last state sent to the children. It starts false, so a first false result toggles only the
	/// collider panel.
	/// </summary>
	private bool m_isApplied;
	private UIObjectConstraintCtrler.delegateFunc m_Func;
	private System.Collections.Generic.List<UIObjectConstraintData> m_listData = new System.Collections.Generic.List<UIObjectConstraintData>();
	private void Load()
	{
		if (this.m_isLoaded)
		{
			return;
		}
		this.m_isLoaded = true;
		// GetComponentsInChildren also returns a component on this object itself, and by default
		// skips inactive children.
		UIObjectConstraintData[] componentsInChildren = base.transform.GetComponentsInChildren<UIObjectConstraintData>();
		if (componentsInChildren != null)
		{
			for (int i = 0, num = componentsInChildren.Length; i < num; i++)
			{
				// Only children whose ApplyType matches this controller's type are kept, so
				// controllers of different types in one hierarchy split the children between them.
				if (componentsInChildren[i].ApplyType == this.applyType)
				{
					componentsInChildren[i].Load();
					this.m_listData.Add(componentsInChildren[i]);
				}
			}
		}
	}
	public void Activate(UIObjectConstraintCtrler.delegateFunc func)
	{
		this.m_Func = func;
		this.Load();
	}
	/// <summary>
	/// Does nothing until Activate has supplied a predicate.
	/// </summary>
	public void ExecuteConstraint(int value)
	{
		if (this.m_Func == null)
		{
			return;
		}
		this.Execute(this.m_Func(value));
	}
	private void Execute(bool apply)
	{
		// The collider panel is toggled on every call, before the change check, so it follows the
		// latest result even when the children need no update.
		if (this.uiCollider != null)
		{
			this.uiCollider.gameObject.SetActive(apply);
		}
		if (this.m_isApplied == apply)
		{
			return;
		}
		this.m_isApplied = apply;
		int depth = 0;
		if (apply)
		{
			// Children are placed one depth above the collider panel so they draw over the
			// blocker; for example, collider depth 5 gives 6. Without a collider they get depth 0.
			depth = (this.uiCollider != null) ? this.uiCollider.depth + 1 : 0;
		}
		for (int i = 0, num = this.m_listData.Count; i < num; i++)
		{
			if (apply)
			{
				this.m_listData[i].Execute(true, depth);
			}
			else
			{
				// Releasing always passes depth 0, whatever depth was applied before.
				this.m_listData[i].Execute(false, 0);
			}
		}
	}
}
