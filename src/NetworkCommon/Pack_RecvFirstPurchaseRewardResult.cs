namespace NetworkCommon
{
    /// <summary>
    /// The result of receiving the first-purchase reward, with the Reward row given.
    /// </summary>
    public class Pack_RecvFirstPurchaseRewardResult : Packable
    {
        public ErrCode code;
        public int rewardId;
    }
}
