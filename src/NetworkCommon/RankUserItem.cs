namespace NetworkCommon
{
    /// <summary>
    /// One ranked user of a ranking.
    /// </summary>
    public class RankUserItem
    {
        public long SessionID;
        public string NickName;
        public long Score;
    }
}
