namespace NetworkCommon
{
    /// <summary>
    /// How many gifts from friends wait to be accepted.
    /// </summary>
    public class Pack_UserSocialGiftInfo : Packable
    {
        public int receivedCount;
    }
}
