namespace NetworkCommon
{
    /// <summary>
    /// A period reward and when the user last claimed it (server time).
    /// </summary>
    public class PeriodRewardItem
    {
        public int TableID;
        public System.DateTime LastUpdatedTime;
    }
}
