using System.Collections.Generic;

namespace NetworkCommon
{
    /// <summary>
    /// The local player's data: the account, its items, the server's clock (ticks), the A/B test
    /// groups the server put the player in, the user's answer to the targeted-ad consent (0 not
    /// asked yet, 1 no, 2 yes) and the total the user has paid in in-app purchases.
    /// </summary>
    public class Pack_MyPlayerData : Packable
    {
        public Player player = new Player();
        public List<GameItem> items = new List<GameItem>();
        public long serverTime;
        public int challengeHeartTestGroup;
        public int privacyPolicy;
        public double purchaseAmount;
    }
}
