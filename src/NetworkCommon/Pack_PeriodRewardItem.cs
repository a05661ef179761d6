/*
 * Wraps period reward items in one packable message whose list starts empty.
 */
using System.Collections.Generic;

namespace NetworkCommon {
    public class Pack_PeriodRewardItem : Packable {
        public List<PeriodRewardItem> list = new List<PeriodRewardItem>();
    }
}
