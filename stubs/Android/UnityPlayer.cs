// Stand-in for the Java class com.unity3d.player.UnityPlayer: the activity the game runs in.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static readonly Activity currentActivity = new Activity();
	}

	/// <summary>The Android activity (nothing to do here but be handed on).</summary>
	public class Activity
	{
	}
}
