namespace NetworkCommon
{
    /// <summary>
    /// The result of a roulette spin: the Reward row won.
    /// </summary>
    public class Pack_ResultRoulette : Packable
    {
        public ErrCode code;
        public int rewardId;
    }
}
