namespace NetworkCommon
{
    /// <summary>
    /// Base of every packet the client and server exchange.
    /// </summary>
    public class Packable
    {
    }
}
