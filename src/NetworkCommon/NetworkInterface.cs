/*
 * Network types shared by client code. ErrCode lists server result codes, and NetworkState and the
 * sequence enums describe connection state and call order. ePackableLayer is the layer mask that
 * IPackableLayer exposes and that IPacket uses to get or set a message for one layer. Many ErrCode
 * values are explicit and appear out of numeric order, so compare codes by number rather than
 * position.
 */
using System;

#pragma warning disable 1591

namespace NetworkCommon
{
    /// <summary>
    /// Codes are grouped by range: negatives for receipt verification and a generic Error, 0 for
    /// success, small positives for transport and version faults, then 1000s for items and
    /// accounts, 2000s for matching and single play, 3000s for purchases, 4000s for social, 5000s
    /// for global matching and 6000s for random stages.
    /// </summary>
    public enum ErrCode
    {
        Receipt_Verify_NoSecret_Key = -100,
        Receipt_Verify_NoData       = -99,
        Receipt_Verify_Invalid_Data = -98,
        Receipt_Verify_Connection_Exception = -97,
        Receipt_Verify_Invalid_Secret_Key = -96,
        Receipt_Verify_Database_Error = -93,
        Receipt_Verify_Duplicated = -92,
        Receipt_Verify_Failed       = -90,
        Error                       = -1,
        ErrorNone                   = 0,
        /// <summary>
        /// Success and ErrorNone both equal 0, so Enum.ToString on 0 may print either name.
        /// </summary>
        Success                     = ErrorNone,
        WWWError                    = 1,
        UnknownError                = 2,
        VersionMismatch             = 3,
        UnManagedResourceVersion    = 4,
        InsufficientChip            = 1000,
        InsufficientCash            = 1001,
        AlreadyHaveItem             = 1002,
        ExceededItemStackCount      = 1003,
        CreatedItem                 = 1004,     // 아이템 새로 추가
        UpdatedItem                 = 1005,     // 아이템 수량 추가
        EquipItemFail_BecauseNoItem = 1006,
        ItemNotFound                = 1007,
        InsufficientCount           = 1008,
        NotRecoverable              = 1009,     // 입력한 아이템 키로 복구 불가
        ItemAutoSameFlag            = 1010,     // 자동으로 추가된 아이템은 중복 되면 안됨
        OnMatch_UseOnly             = 1011,     // 매칭이 가능한 아이템만 사용가능
        NoUseReservedItem           = 1012,
        CancelUseItem_Fail          = 1013,
        ReservedUseItem             = 1014,
        EquipItemFail_BecauseNotEnoughEquipItem = 1015,

        GiftNotFound                = 1016,
        GiftHasExpired              = 1017,

        ChangeNick_Fail_too_short   = 1018,     // 3 자 미만
        ChangeNick_Fail_too_long    = 1019,     // 12 자 초과
        ChagneNick_Has_Not_Allowed_Character    = 1020,  // 닉네임에 알파벳, 숫자, 한글, 공백 외의 문자가 포함됨
        Insufficient_Stamina_Count              = 1021,  // 스태미나가 모자람
        Locked_Stage                            = 1022,  // 잠긴 스테이지

        RankProperty_period_Changed = 1023,     // 랭킹: 리더보드의 주기가 변경됨.
        RankProperty_Same = 1024,               // 랭킹: 요청했을 때, 이전 정보와 달라진 부분이 없음.

        RankRecord_Request_Wait_More            = 1025,

        StaminaRequest_No_Extra_Stamina         = 1026, // 더이상 스태미나를 충전 할 수 없음
        StaminaRequest_AutoGenerat_Stamina_Max_Exceeded = 1027, // 자동 충전 스태미나가 최대치 이상으로 차서는 안됨.
        StaminaRequest_Update_Later             = 1028,

        Challenge_PeriodTime_Too_Short          = 1029,
        You_Must_Payment_First                  = 1030, // FX 에서 신규 가입된 유저는 반드시 청구서 부터 결제해야 합니다.

        RankServer_Connection_Err_Try_Later     = 1031,
        NO_Rank_Property_Here                   = 1032,
        NoPeriod_Reward                         = 1033,
        PeriodReward_Need_MoreTime              = 1034,
        Recover_NotAllowed_Item                 = 1035,
        AccountAttach_Failure_Facebook_Error    = 1036,
        AccountAttach_Failure_Facebook_UserId_Mismatch  = 1037,

        /// <summary>
        /// NotFound_Roulette_NeedItem is 1048 while the next member is 1039, so declaration order
        /// does not follow numeric order.
        /// </summary>
        NotFound_Roulette_Type                  = 1038,
        NotFound_Roulette_NeedItem              = 1048,
        Roulette_Insufficient_Roulette_Item     = 1039,

        // 매칭 에러
        MatchFail                   = 2000,
        MatchStateMismatch          = 2001,
        ReMatch_Competitor_Already_Leaved   = 2002,

        // 싱글게임
        Stage_AI_Off_And_ExpireTime         = 2003,
        Error_Inactive_stage_request        = 2004,


        /// <summary>
        /// Video-ad sequence errors take 2100 to 2102, between the matching block and the 2200
        /// single-start block.
        /// </summary>
        ProgressiveVideoAD_Error_Invalid_SequenceID = 2100,
        ProgressiveVideoAD_Error_Reset_SequenceID = 2101,
        ProgressiveVideoAD_Error_Aleady_Play_All_VideoAD = 2102,

        // 싱글게임
        SingleStartFail             = 2200,
        SingleStage_Timer_Start_Duplicated  = 2201,
        SingleStage_Timer_Start_StateMismatch   = 2202,
        SingleStage_End_StateMismatch           = 2203,
        There_Is_No_SingleReset_Items           = 2204,

        Not_Found_Rank_Record       = 2300,

        IAP_Error_Already_Purchased_NonRepurchase_Product   = 3000,
        IAP_Error_Not_Exist_InAppPurchaseInfo   = 3001,
        IAP_Error_Inactive_Roulette             = 3002,

        Social_Error_Not_Running_SocialServer   = 4000,
        Social_Error_FriendBattle_Expired_ReservedFriendBattle  = 4001,
        Social_Error_SocialFriend_Invalid_PageNum = 4002,
        Social_Error_SocialFriend_Need_Refresh_PageInfo = 4003,
        Social_Error_SocialFriend_Requesting_PageInfo = 4004,
        Social_Error_SocialFriend_Not_Exist_SocialFriendInfo = 4005,
        Social_Error_FriendBattle_Not_Exist_RequestedUser_Session   = 4006,
        Social_Error_FriendBattle_Not_Exist_Requester_Session   = 4007,
        Social_Error_FriendBattle_Invalid_Requester_UserState   = 4008,

        Social_Error_FriendBattle_Invalid_RequestedUser_UserState   = 4009,
        Social_Error_FriendBattle_Not_Found_StageInfo   = 4010,
        Social_Error_FriendBattle_MisMatch_BuildVersion = 4011,
        Social_Error_FriendBattle_MisMatch_Revision = 4012,
        Social_Error_FriendBattle_Opponent_Is_Offline = 4013,
        Social_Error_FriendBattle_Not_Found_Opponent_FrontServer = 4014,
        Social_Error_FriendBattle_Not_Found_Reserved_FriendBattle =4015,
        Social_Error_FriendBattle_Not_FriendBattle_Stage =4016,

        Social_Error_ShareFaceBook_Exceed_MaxDailyShareCnt = 4017,
        Social_Error_SocialGift_Not_Exist_SocialGift = 4018,
        Social_Error_SocialGift_Expired_SocialGift = 4019,
        Social_Error_SocialGift_Already_Gift_Chip = 4020,
        Social_Error_SocialGift_Failed_Send_SocialGift = 4021,

        /// <summary>
        /// These codes mirror the Social ones by prefix: 5000 and 4000 both name
        /// Not_Running_SocialServer, so the same condition gets a different number in each feature.
        /// </summary>
        GlobalMatching_Error_Not_Running_SocialServer   = 5000,
        GlobalMatching_Error_Not_Exist_OpponentUser_Session = 5001,
        GlobalMatching_Error_Invalid_ReservedUser_UserState = 5002,
        GlobalMatching_Error_Invalid_Opponent_UserState = 5003,
        GlobalMatching_Error_Not_Exist_Reserved_GlobalMatch = 5004,
        GlobalMatching_Error_Not_MisMatch_OpponentUser      = 5005,

        RandomStage_Error_Not_Find_SetInfo = 6000,
        RandomStage_Error_MisMatch_BuildVersion = 6001,
        
        /// <summary>
        /// The codes 1040–1047 continue the 1000s series even though they are declared after the
        /// 6000s. The next free number in that series is 1049.
        /// </summary>
        NotFound_Matched_Version_GameServer = 1040,
        
        /// <summary>
        /// Every value here is explicit, so reordering these lines does not change any code.
        /// </summary>
        LoginFail = 1041,
        Duplicated_Auth = 1042,
        Is_Not_Handled_Version = 1043,
        ID_OR_Key_MisMatch = 1044,
        AnotherUser_Auth_TryLater = 1045,
        Failed_Create_Member_Info = 1046,
        VideoAd_CoolTime = 1047
    }

    /// <summary>
    /// Implementers expose their MessageListener through a get-only property.
    /// </summary>
    public interface IMessageListener
    {
        MessageListener Listener { get; }
    }

    /// <summary>
    /// Close is 0, so a default NetworkState is Close.
    /// </summary>
    public enum NetworkState
    {
        Close,
        Offline,
        Online,
    }

    /// <summary>
    /// None is 0 and so is the default; Inclusive and Exclusive are 1 and 2.
    /// </summary>
    public enum eMessageSequence
    {
        None,
        Inclusive,
        Exclusive,
    }

    /// <summary>
    /// First to Tenth take 0 to 9 and Last takes 10, so Last compares greater than every numbered
    /// step.
    /// </summary>
    public enum eMethodSequence
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh,
        Eighth,
        Ninth,
        Tenth,
        Last,
    }

    public enum ePackableArgumentType
    {
        Parameter,
        InternalBuffer,
    }

    /// <summary>
    /// A layer mask in which each wider layer includes the Default bit: Simple 3 = 1 | 2, Detail 5
    /// = 1 | 4, Whole 7 = 1 | 2 | 4, and Last 8 is a bit of its own.
    /// </summary>
    [Flags]
    public enum ePackableLayer : byte
    {
        /// <summary>
        /// None is 0, so HasFlag(None) is true for any value and None cannot be detected with a
        /// bitwise test.
        /// </summary>
        None    = 0,
        Default = 1,
        /// <summary>
        /// The test (layer &amp; Simple) == Simple passes for Simple and Whole but not for Detail,
        /// because 5 &amp; 3 is 1.
        /// </summary>
        Simple  = 3,
        Detail  = 5,
        /// <summary>
        /// ToString on 7 prints Whole; a value such as 6 (bits 2 and 4 without Default) matches no
        /// member and cannot be split into members, so it prints 6.
        /// </summary>
        Whole   = 7,
        /// <summary>
        /// Last | Whole is 15, which still fits in the byte base type.
        /// </summary>
        Last    = 8,
    }
}
#pragma warning restore 1591
