using System.Collections.Generic;

namespace NetworkCommon
{
    /// <summary>
    /// The local player's data: the account, its items, the server's clock (ticks) and the A/B
    /// test groups the server put the player in.
    /// </summary>
    public class Pack_MyPlayerData : Packable
    {
        public Player player = new Player();
        public List<GameItem> items = new List<GameItem>();
        public long serverTime;
        public int challengeHeartTestGroup;
    }
}
