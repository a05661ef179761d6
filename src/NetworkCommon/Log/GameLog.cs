namespace NetworkCommon.Log
{
    /// <summary>
    /// The game-log records the client and the server share; the client only names this namespace.
    /// </summary>
    public static class GameLog
    {
    }
}
