using UnityEngine;

/// <summary>
/// Friend match invitations; they are held back while paused (e.g. during a roulette spin).
/// </summary>
public class FriendVsManager : Singleton<FriendVsManager>
{
    public bool IsPause { get; private set; }

    public void SetPause(bool isPause)
    {
        IsPause = isPause;
        Debug.Log("FriendVsManager: invitations " + (isPause ? "held" : "open"));
    }
}
