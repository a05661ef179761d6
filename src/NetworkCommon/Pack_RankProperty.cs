/*
 * Error code plus the current period of each ranking, as RankProperty entries.
 */
using System.Collections.Generic;

namespace NetworkCommon
{
    public class Pack_RankProperty : Packable
    {
        public ErrCode errCode;
        public List<RankProperty> list = new List<RankProperty>();
    }
}
