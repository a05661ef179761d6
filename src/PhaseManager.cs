using UnityEngine;

/// <summary>
/// The phase the game is in (main menu, PvP matching, ...): each change is recorded and logged.
/// </summary>
public class PhaseManager : VolatileMonoSingleton<PhaseManager>
{
    CommonDefines.Phase m_phase = CommonDefines.Phase.MainMenu;

    public void ChangePhase(CommonDefines.Phase phase)
    {
        Debug.Log("PhaseManager: " + m_phase + " -> " + phase);
        m_phase = phase;
    }
}
