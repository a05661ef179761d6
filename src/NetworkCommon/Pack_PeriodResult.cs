namespace NetworkCommon
{
    /// <summary>
    /// The result of a period reward claim, with the RewardCenter row claimed.
    /// </summary>
    public class Pack_PeriodResult : Packable
    {
        public ErrCode errCode;
        public int requestTableID;
    }
}
