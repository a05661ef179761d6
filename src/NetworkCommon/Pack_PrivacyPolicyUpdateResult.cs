/*
 * Reply to a privacy-policy update, carrying only the server's error code.
 */
namespace NetworkCommon
{
    public class Pack_PrivacyPolicyUpdateResult : Packable
    {
        public ErrCode code;
    }
}
