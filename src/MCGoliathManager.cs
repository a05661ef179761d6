using System.Collections.Generic;
using LandaVex.Implementations;

/// <summary>
/// Sends the game's analytics events through the Goliath SDK.
/// </summary>
public class MCGoliathManager : Singleton<MCGoliathManager>
{
    GoliathImplementation m_goliath = new GoliathAndroidImplementation();

    /// <summary>
    /// A video ad event: which reward, what happened (e.g. "get_reward") and the goods it gave.
    /// </summary>
    public void EventVideoAD(PeriodRewardManager.RewardType type, string action, TableHeader.Enum_GoodsType goodsType, int amount)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["reward_type"] = type.ToString();
        parameters["action"] = action;
        parameters["goods_type"] = goodsType.ToString();
        parameters["amount"] = amount;
        m_goliath.PostEvent("video_ad", parameters);
    }
}
