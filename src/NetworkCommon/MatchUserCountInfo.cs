namespace NetworkCommon
{
    /// <summary>
    /// How many users are matching on one stage.
    /// </summary>
    public class MatchUserCountInfo
    {
    }
}
