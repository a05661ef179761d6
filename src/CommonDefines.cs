/// <summary>
/// Groups enums naming play rules, tutorial and message types, PvP game modes and phases, as nested
/// types; GlobalData.game_mode holds a GameMode value.
/// </summary>
public class CommonDefines
{
    public enum PlayRules
    {
        Bingo,
        MatchPoints,
        ShootingRace,
        Stage,
        Saga,
    }

    public enum TutorialType
    {
        None,
    }

    public enum MessageType
    {
        OK,
    }

    public enum GameMode
    {
        PvP_Match,
        PvP_ShootingRace,
        PvP_Bingo,
    }

    public enum Phase
    {
        MainMenu,
        PvPMatcting,
    }
}
