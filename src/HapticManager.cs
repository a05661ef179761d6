using UnityEngine;

/// <summary>
/// The device's haptic feedback: each play vibrates the device (the one vibration the engine
/// offers, whatever the type).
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
        Handheld.Vibrate();
    }
}
