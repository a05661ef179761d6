using Nettention.Proud;

/// <summary>
/// The one holder of message ids: C_TO_GS_* are the client's requests and notices, GS_TO_C_* the
/// game server's replies and pushes.
/// </summary>
public static class ProudNetInfo
{
    public const RmiID C_TO_GS_REQ_MY_PLAYER_DATA               = (RmiID)1001;
    public const RmiID C_TO_GS_REQ_STAMINA                      = (RmiID)1002;
    public const RmiID C_TO_GS_NOTIFY_EXTEND_CHECK_PING_TIME    = (RmiID)1003;
    public const RmiID C_TO_GS_REQ_RANK_PROPERTY                = (RmiID)1004;
    public const RmiID C_TO_GS_REQ_RANK_RECORD                  = (RmiID)1005;
    public const RmiID C_TO_GS_REQ_RECV_PERIOD_REWARD           = (RmiID)1006;
    public const RmiID C_TO_GS_REQ_ROULETTE                     = (RmiID)1007;
    public const RmiID C_TO_GS_REQ_PURCHASE_ITEM                = (RmiID)1008;
    public const RmiID C_TO_GS_REQ_GROUP_SERVER                 = (RmiID)1009;
    public const RmiID C_TO_GS_NOTIFY_CLICK_OFFERWALL           = (RmiID)1010;
    public const RmiID C_TO_GS_REQ_REWARD_PROGRESSIVEVIDEOAD    = (RmiID)1011;
    public const RmiID C_TO_GS_NOTIFY_REFRESH_PROGRESSIVEVIDEOAD = (RmiID)1012;
    public const RmiID C_TO_GS_REQ_PRIVACY_POLICY_UPDATE        = (RmiID)1013;
    public const RmiID C_TO_GS_REQ_PVP_USER_COUNT               = (RmiID)1014;
    public const RmiID C_TO_GS_REQ_RECV_FIRST_PURCHASE_REWARD   = (RmiID)1015;

    public const RmiID GS_TO_C_ACK_MY_PLAYER_DATA               = (RmiID)2001;
    public const RmiID GS_TO_C_ACK_PERIOD_REWARD_LIST           = (RmiID)2002;
    public const RmiID GS_TO_C_ACK_RANK_PROPERTY                = (RmiID)2003;
    public const RmiID GS_TO_C_ACK_RANK_RECORD                  = (RmiID)2004;
    public const RmiID C_TO_GS_RES_RECV_PERIOD_REWARD           = (RmiID)2005;
    public const RmiID C_TO_GS_RES_ROULETTE                     = (RmiID)2006;
    public const RmiID C_TO_GS_RES_PURCHASE_ITEM                = (RmiID)2007;
    public const RmiID GS_TO_C_ACK_GROUP_SERVER                 = (RmiID)2008;
    public const RmiID GS_RES_REWARD_PROGRESSIVEVIDEOAD         = (RmiID)2009;
    public const RmiID GS_TO_C_NOTIFY_PROGRESSIVE_VIDEOAD_REFRESH = (RmiID)2010;
    public const RmiID C_TO_GS_RES_PRIVACY_POLICY_UPDATE        = (RmiID)2011;
    public const RmiID GS_TO_C_ACK_PVP_USER_COUNT               = (RmiID)2012;
    public const RmiID GS_TO_C_ACK_GIFT_LIST                    = (RmiID)2013;
    public const RmiID GS_TO_C_ACK_USER_SOCIAL_GIFT_INFO        = (RmiID)2014;
    public const RmiID GS_TO_C_NOTIFY_FIRST_PURCHASE_REWARD_STATE = (RmiID)2015;
    public const RmiID C_TO_GS_RES_RECV_FIRST_PURCHASE_REWARD   = (RmiID)2016;
}
