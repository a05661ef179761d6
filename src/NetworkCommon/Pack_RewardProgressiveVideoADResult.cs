/*
 * Packable result holding an error code and a sequence ID.
 */
namespace NetworkCommon {
    public class Pack_RewardProgressiveVideoADResult : Packable {
		public ErrCode Code;
		public int SequenceID;
    }
}
