/// <summary>
/// Turns on or off what the tables expose under a rule: a rule is a CommonConfig row, 1 on and 0 off.
/// </summary>
public class ExposureRule : Singleton<ExposureRule>
{
    /// <summary>
    /// Whether the rule is on; an empty or unknown rule gives the default.
    /// </summary>
    public bool IsActivated(string exposureID, bool defaultValue)
    {
        if (string.IsNullOrEmpty(exposureID)
            || TableManager.GetData<TableHeader.TableHeader_CommonConfig>(TableManager.TableType.CommonConfig, exposureID) == null)
            return defaultValue;
        return Singleton<TableManager>.Instance.GetConfigValue<bool>(exposureID);
    }
}
