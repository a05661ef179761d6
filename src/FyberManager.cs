using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the rewarded videos through the ad SDK. When one ends, the target object gets
/// OnVideoComplete or OnVideoFailed with the reward type and the target's value; without a target,
/// a completed video claims the reward type's period reward itself.
/// </summary>
public class FyberManager
{
    /// <summary>
    /// The steps of the progressive video chain; Five is past the last one (all watched).
    /// </summary>
    public enum SequenceID
    {
        First,
        Second,
        Third,
        Four,
        Five,
    }

    public static void ShowFyberVideo(PeriodRewardManager.RewardType type, KeyValuePair<GameObject, int> target)
    {
        FyberPlugin.RewardedVideo.Show(type.ToString(), completed =>
        {
            KeyValuePair<PeriodRewardManager.RewardType, int> arg = new KeyValuePair<PeriodRewardManager.RewardType, int>(type, target.Value);
            if (target.Key != null)
            {
                target.Key.SendMessage(completed ? "OnVideoComplete" : "OnVideoFailed", arg);
            }
            else if (completed)
            {
                Singleton<GameObjectNetworkFrame>.Instance.RequestRecvPeriodReward(PeriodRewardManager.GetRewardCenter(type).ID);
            }
        });
    }
}
