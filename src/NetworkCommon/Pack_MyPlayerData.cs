using System.Collections.Generic;

namespace NetworkCommon
{
    /// <summary>
    /// The local player's data: the account, its items, the server's clock (ticks), the A/B test
    /// groups the server put the player in, and the user's answer to the targeted-ad consent (0 not
    /// asked yet, 1 no, 2 yes).
    /// </summary>
    public class Pack_MyPlayerData : Packable
    {
        public Player player = new Player();
        public List<GameItem> items = new List<GameItem>();
        public long serverTime;
        public int challengeHeartTestGroup;
        public int privacyPolicy;
    }
}
