namespace NetworkCommon
{
    /// <summary>
    /// A social friend who can be invited.
    /// </summary>
    public class InviteSocialFriendInfo
    {
    }
}
