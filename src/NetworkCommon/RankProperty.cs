namespace NetworkCommon
{
    /// <summary>
    /// One ranking's current period: its number and when it ends (server ticks).
    /// </summary>
    public class RankProperty
    {
        public TableHeader.Enum_RankingType rankType;
        public int periodNumber;
        public long endDateTicks;
    }
}
