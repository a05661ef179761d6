// Stand-in for the Fyber ad SDK's rewarded video: there are no ads here, so a requested video
// "plays" and reports on a later frame that it was watched to the end, or, when a test has set
// failNextVideo, that it failed.
using System;

namespace FyberPlugin
{
	public static class RewardedVideo
	{
		/// <summary>Only a test's own call sets it: the next video fails.</summary>
		public static bool failNextVideo { get; set; }

		/// <summary>Plays a video; onFinished gets true when it was watched to the end.</summary>
		public static void Show(string placement, Action<bool> onFinished)
		{
			bool completed = !failNextVideo;
			failNextVideo = false;
			UnityEngine.Debug.Log("Fyber: rewarded video " + placement + (completed ? " watched" : " failed"));
			FyberCallbacks.Answer(() => onFinished(completed));
		}

		sealed class FyberCallbacks : Prime31.PluginManager<FyberCallbacks> { }
	}
}
