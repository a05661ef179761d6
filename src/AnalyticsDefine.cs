/// <summary>
/// The names of the analytics events the game sends.
/// </summary>
public static class AnalyticsDefine
{
    public enum Category
    {
        User,
    }

    public enum Action
    {
        PlayRoulette,
    }

    public enum LabelValue
    {
        Free,
        Gold,
    }
}
