using UnityEngine;

/// <summary>
/// The device's haptic feedback (there is no vibrator here: each play is logged).
/// </summary>
public class HapticManager : Singleton<HapticManager>
{
    public enum Type
    {
        Selection,
        Impact_medium,
    }

    public void Play(Type type)
    {
        Debug.Log("HapticManager: " + type);
    }
}
