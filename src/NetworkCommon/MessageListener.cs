namespace NetworkCommon
{
    /// <summary>
    /// Collects a target's packet handlers.
    /// </summary>
    public class MessageListener
    {
    }
}
