using System.Collections.Generic;

namespace NetworkCommon
{
    /// <summary>
    /// One ranking's users, best first; empty with RankRecord_Request_Wait_More when asked again
    /// too soon.
    /// </summary>
    public class Pack_RankRecord : Packable
    {
        public ErrCode code;
        public TableHeader.Enum_RankingType rankType;
        public List<RankUserItem> list = new List<RankUserItem>();
    }
}
