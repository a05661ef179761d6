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
}
