/*
 * Packs a session ID together with a rank item list, initially empty.
 */
using System.Collections.Generic;

namespace NetworkCommon
{
    public class Pack_MyRecord : Packable
    {
        public long sessionID;
        public List<RankUserItem> list = new List<RankUserItem>();
    }
}
