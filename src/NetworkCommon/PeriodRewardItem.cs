namespace NetworkCommon
{
    /// <summary>
    /// A period reward and when the user last claimed it (ticks).
    /// </summary>
    public class PeriodRewardItem
    {
        public int TableID;
        public long LastUpdatedTime;
    }
}
