using System;
using NetworkCommon;
using TableHeader;

/// <summary>
/// The rewards the user may claim once a period: a reward is available again when its period
/// (the RewardCenter row's PeriodTime) has passed since the last claim the server reports.
/// </summary>
public class PeriodRewardManager : Singleton<PeriodRewardManager>
{
    public enum RewardType
    {
        FreeChip,
        FreeChipVideo,
        FreeRoulette,
        Video,
        SuccessiveVideo,
        VideoAd_FreeClassic,
        VideoAd_FreeRush,
        VideoAd_FreeBingo,
    }

    /// <summary>
    /// The reward type's RewardCenter row (the RewardCenterKey table is keyed by the type's name).
    /// </summary>
    public static TableHeader_RewardCenter_New GetRewardCenter(RewardType type)
    {
        TableHeader_RewardCenterKey key = TableManager.GetData<TableHeader_RewardCenterKey>(TableManager.TableType.RewardCenterKey, type.ToString());
        if (key == null)
            return null;
        return TableManager.GetData<TableHeader_RewardCenter_New>(TableManager.TableType.RewardCenter_New, key.RewardCenterID);
    }

    /// <summary>
    /// When the user last claimed the reward (server ticks); false when never.
    /// </summary>
    public bool GetLastUpdatedTick(RewardType type, out long tick)
    {
        tick = 0;
        TableHeader_RewardCenter_New center = GetRewardCenter(type);
        if (center == null)
            return false;
        foreach (PeriodRewardItem item in Singleton<GameObjectNetworkFrame>.Instance.GetPeriodRewards)
        {
            if (item.TableID == center.ID)
            {
                tick = item.LastUpdatedTime.Ticks;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The time left until the reward may be claimed again; zero or negative when it may be now.
    /// </summary>
    public TimeSpan GetCooldownTime(RewardType type)
    {
        long tick;
        TableHeader_RewardCenter_New center = GetRewardCenter(type);
        if (center == null || !GetLastUpdatedTick(type, out tick))
            return TimeSpan.Zero;
        TimeSpan period = StaticUtil.StringToTimeSpan(center.PeriodTime);
        return new TimeSpan(tick + period.Ticks - Singleton<GlobalData>.Instance.GetServerTime().Ticks);
    }

    public bool IsAvailable(RewardType type)
    {
        return GetCooldownTime(type) <= TimeSpan.Zero;
    }
}
