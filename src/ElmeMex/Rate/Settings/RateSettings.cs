namespace ElmeMex.Rate.Settings
{
    /// <summary>
    /// The settings a rate manager delegate hands to the SDK.
    /// </summary>
    public class RateSettings
    {
    }
}
