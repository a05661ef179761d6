/*
 * Carries match user count entries as one packable message, its list starting empty rather than
 * null.
 */
using System.Collections.Generic;

namespace NetworkCommon {
	public class Pack_MatchUserCount : Packable {
		public List<MatchUserCountInfo> lists = new List<MatchUserCountInfo>();
	}
}
