using UnityEngine;

public static class AniUtility
{
    /// <summary>
    /// Plays the clip from its start, even if it is playing now.
    /// </summary>
    public static void ResetPlay(Animation anim, string clip)
    {
        anim.Stop();
        anim[clip].time = 0f;
        anim.Play(clip);
    }
}
