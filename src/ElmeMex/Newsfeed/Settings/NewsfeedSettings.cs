namespace ElmeMex.Newsfeed.Settings
{
    /// <summary>
    /// The settings a newsfeed manager delegate hands to the SDK.
    /// </summary>
    public class NewsfeedSettings
    {
    }
}
