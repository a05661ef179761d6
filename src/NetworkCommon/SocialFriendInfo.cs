namespace NetworkCommon
{
    /// <summary>
    /// A social friend who plays the game.
    /// </summary>
    public class SocialFriendInfo
    {
    }
}
