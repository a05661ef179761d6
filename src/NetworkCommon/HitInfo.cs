namespace NetworkCommon
{
    /// <summary>
    /// A hit as the match server reports it.
    /// </summary>
    public class HitInfo
    {
    }
}
