// Stand-in for the Prime31 Google Play Games plugin: PlayGameServices (sign-in, which succeeds;
// achievements, kept against the listing in achievements.json: an id and its number of steps, 0
// for a one-step achievement) and GPGManager, whose events carry each answer on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class GPGPlayerInfo { }
	public class GPGScore { }
	public class GPGEvent { }
	public class GPGQuest { }
	public class GPGQuestMilestone { }

	public class GPGAchievementMetadata
	{
		public string achievementId;
		public int completedSteps;
		public int numberOfSteps;
		/// <summary>Milliseconds since 1970 (UTC) of the last unlock or step; 0 when never.</summary>
		public double lastUpdatedTimestamp;
	}

	public static class PlayGameServices
	{
		const string PlayerId = "local-player";
		static bool s_debugLog, s_signedIn;
		static readonly List<GPGAchievementMetadata> s_achievements = JsonSerializer.Deserialize<List<GPGAchievementMetadata>>(
			File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Prime31", "achievements.json")), new JsonSerializerOptions { IncludeFields = true });

		/// <summary>How many times the achievements screen was shown.</summary>
		public static int achievementsShown { get; private set; }

		/// <summary>With the debug log on, every answer is logged as it is raised.</summary>
		public static void enableDebugLog(bool shouldEnable) { s_debugLog = shouldEnable; }

		public static bool isSignedIn() { return s_signedIn; }

		/// <summary>
		/// Unlike the real plugin, which can show a sign-in dialog or raise
		/// authenticationFailedEvent, this stub always signs in on the next frame under one fixed
		/// player id.
		/// </summary>
		public static void authenticate()
		{
			Answer(() =>
			{
				s_signedIn = true;
				Debug.Log("Play Games: signed in as " + PlayerId);
				Raise("authenticationSucceededEvent", PlayerId);
				// Signing in loads the achievements' metadata.
				Raise("reloadDataForKeySucceededEvent", "GPGModelAllAchievementMetadataKey");
			});
		}

		public static void signOut()
		{
			s_signedIn = false;
			Answer(() => Raise("userSignedOutEvent"));
		}

		/// <summary>
		/// The real plugin opens Google Play's native achievements screen; this stub only counts
		/// the call and logs each achievement's state, and does nothing while signed out.
		/// </summary>
		public static void showAchievements()
		{
			if (!s_signedIn) return;
			achievementsShown++;
			Debug.Log("Play Games: achievements screen");
			foreach (GPGAchievementMetadata a in s_achievements)
				Debug.Log("  " + a.achievementId + (IsUnlocked(a) ? " unlocked" : a.numberOfSteps > 0 ? " " + a.completedSteps + "/" + a.numberOfSteps : " locked"));
		}

		/// <summary>
		/// The real plugin reports to Google Play's servers and can show a completion notification;
		/// this stub changes only the local listing and ignores showsCompletionNotification.
		/// </summary>
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			GPGAchievementMetadata a = Find(achievementId);
			string error = !s_signedIn ? "not signed in" : a == null ? "unknown achievement" : null;
			bool newlyUnlocked = error == null && !IsUnlocked(a);
			if (newlyUnlocked)
			{
				a.completedSteps = a.numberOfSteps;
				a.lastUpdatedTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				Debug.Log("Play Games: achievement " + achievementId + " unlocked");
			}
			Answer(() =>
			{
				if (error != null) Raise("unlockAchievementFailedEvent", achievementId, error);
				else Raise("unlockAchievementSucceededEvent", achievementId, newlyUnlocked);
			});
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
			GPGAchievementMetadata a = Find(achievementId);
			string error = !s_signedIn ? "not signed in" : a == null ? "unknown achievement" : a.numberOfSteps == 0 ? "not an incremental achievement" : null;
			bool newlyUnlocked = false;
			if (error == null && !IsUnlocked(a))
			{
				a.completedSteps = Math.Min(a.completedSteps + numSteps, a.numberOfSteps);
				a.lastUpdatedTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
				newlyUnlocked = IsUnlocked(a);
				Debug.Log("Play Games: achievement " + achievementId + " at " + a.completedSteps + "/" + a.numberOfSteps);
			}
			Answer(() =>
			{
				if (error != null) Raise("incrementAchievementFailedEvent", achievementId, error);
				else Raise("incrementAchievementSucceededEvent", achievementId, newlyUnlocked);
			});
		}

		/// <summary>The metadata of every achievement, as last loaded.</summary>
		public static List<GPGAchievementMetadata> getAllAchievementMetadata()
		{
			return s_achievements.Select(a => new GPGAchievementMetadata { achievementId = a.achievementId, completedSteps = a.completedSteps, numberOfSteps = a.numberOfSteps, lastUpdatedTimestamp = a.lastUpdatedTimestamp }).ToList();
		}

		static GPGAchievementMetadata Find(string achievementId) { return s_achievements.Find(a => a.achievementId == achievementId); }

		static bool IsUnlocked(GPGAchievementMetadata a)
		{
			return a.numberOfSteps == 0 ? a.lastUpdatedTimestamp > 0 : a.completedSteps >= a.numberOfSteps;
		}

		static void Answer(Action answer) { GPGManager.Answer(answer); }

		static void Raise(string eventName, params object[] args)
		{
			if (s_debugLog) Debug.Log("GPGManager." + eventName + "(" + string.Join(", ", args) + ")");
			GPGManager.Raise(eventName, args);
		}
	}

	/// <summary>The plugin's answers, raised on the frame after each call.</summary>
	public class GPGManager : PluginManager<GPGManager>
	{
#pragma warning disable CS0067 // raised by name, through PluginManager.Raise
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action licenseCheckFailedEvent;
		public static event Action<string> profileImageLoadedAtPathEvent;
		public static event Action<string> finishedSharingEvent;
		public static event Action<GPGPlayerInfo, string> loadPlayerCompletedEvent;
		public static event Action userSignedOutEvent;
		public static event Action<Dictionary<string, object>> loadPlayerStatsSucceededEvent;
		public static event Action<string> loadPlayerStatsFailedEvent;
		public static event Action<string> reloadDataForKeyFailedEvent;
		public static event Action<string> reloadDataForKeySucceededEvent;
		public static event Action<string, string> unlockAchievementFailedEvent;
		public static event Action<string, bool> unlockAchievementSucceededEvent;
		public static event Action<string, string> incrementAchievementFailedEvent;
		public static event Action<string, bool> incrementAchievementSucceededEvent;
		public static event Action<string, string> revealAchievementFailedEvent;
		public static event Action<string> revealAchievementSucceededEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
		public static event Action<string, string> loadScoresFailedEvent;
		public static event Action<List<GPGScore>> loadScoresSucceededEvent;
		public static event Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;
		public static event Action<string, string> loadCurrentPlayerLeaderboardScoreFailedEvent;
		public static event Action<List<GPGEvent>> allEventsLoadedEvent;
		public static event Action<GPGQuest> questListLauncherAcceptedQuestEvent;
		public static event Action<GPGQuestMilestone> questClaimedRewardsForQuestMilestoneEvent;
		public static event Action<GPGQuest> questCompletedEvent;
		public static event Action<List<GPGQuest>> allQuestsLoadedEvent;
	}
}
