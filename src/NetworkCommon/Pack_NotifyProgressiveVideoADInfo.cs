namespace NetworkCommon
{
    /// <summary>
    /// The progressive video chain: the step to watch next (0-based; 4 when all are watched) and
    /// when the chain resets (server ticks).
    /// </summary>
    public class Pack_NotifyProgressiveVideoADInfo : Packable
    {
        public int SequenceID;
        public long ResetTime;
    }
}
