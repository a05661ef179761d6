using System.Collections.Generic;

namespace NetworkCommon
{
    /// <summary>
    /// The gifts waiting in the user's gift box: the Reward row of each.
    /// </summary>
    public class Pack_Gift : Packable
    {
        public List<int> list = new List<int>();
    }
}
