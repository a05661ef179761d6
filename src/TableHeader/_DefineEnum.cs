using UnityEngine;

namespace TableHeader
{
    #region Enum_Check
    // Common
    public enum eClassType
    {
        /// <summary>
        /// Zero is the default value, so an uninitialised field reads as NoInheritance.
        /// </summary>
        NoInheritance = 0,
        InheritanceMother,     // 상속해주는 녀석
        InheritanceChild,      // 상속을 받는 녀석
    }
    #endregion


    // Common / UserInfo

    public enum Enum_PlayHistoryType
    {
        x10 = 0,       // 셋드점수제
        ScoreCount,    // 합산점수제
        Bingo,         // 빙고룰
        Rush,          // 러쉬모드
        /// <summary>
        /// Max is the count of real history types (4) and suits array sizing or loop bounds; add
        /// new types above it.
        /// </summary>
        Max,
    }

    /// <summary>
    /// ScoreCount and Bingo borrow their numbers from Enum_PlayHistoryType so a cast between the
    /// two enums keeps the value (1 and 2); Challenge is fixed at 3 and matches no history type.
    /// </summary>
    public enum Enum_PlayRuleType
    {
        ScoreCount = (int)Enum_PlayHistoryType.ScoreCount,
        Bingo = (int)Enum_PlayHistoryType.Bingo,
        Challenge = 3,
    }

    public enum Enum_GameMode_Type
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value here names no mode; Max is one past the last mode
        /// (5).
        /// </summary>
        Rush = 1,
        Timeattack,
        Challenge,
        Bingo,
        Max,
    }

    public enum Enum_SinglePlayType
    {
        Challenge = 0,
    }

    public enum Enum_ShopCategoryType
    {
        /// <summary>
        /// Values start at 1; MAX is 8, one past Heart, so a 0 entry means no category.
        /// </summary>
        Special = 1,
        Equipment,
        Cash,
        Chip,
        Stamina,
        Item,
        Heart,

        MAX
    }

    public enum Enum_EventType
    {
        SalesPromotion = 1,
        RewardUp,
        Max,
    }

    public enum Enum_PromotionType
    {
        none = 1,
        Sale,
        Bonus,
        Max,
    }


    // Common / Server

    // Design _ ConstraintType
    public enum Enum_ConstraintType
    {
        Time = 1,
        Count,
    }


    // Common / Play - UserData / StageData

    // Character

    // Note!! : Index와 1:1 매칭시킬것!!(단계, 강도, 지능 등)
    public enum Enum_AIType
    {
        /// <summary>
        /// Values must stay equal to the matching table index, so inserting a member shifts every
        /// later index; Tutorial is pinned to 2 and Hard follows as 3.
        /// </summary>
        None = -1,
        Amateur = 0,        // 아마추어(초급자)
        Normal,             // 노말(중급자)
        Tutorial = 2,       // 튜토리얼
        Hard,               // 하드(상급자)
    }


    // Common / Play - Standard Data

    // StageDifficulty(* Not StageLevel. : 매칭되는 속성이 다름)
    public enum Enum_StageDifficulty
    {
        /// <summary>
        /// These values are not interchangeable with stage levels; None at zero is the default for
        /// an unset difficulty.
        /// </summary>
        None = 0,           // 단계 없음
        SemiPro,            // 준프로(준급자)
        Pro,                // 프로(고급자)
        Master,             // 마스터(통달자)
        WorldMaster,        // 월드 마스터(세계 통달자)
        Legend,
    }


    // Common / Play - UserData / EquipmentData

    public enum Enum_BingoShotType
    {
        AlreadyMarked = 0,  // 이미 맞춰짐
        NotYetMarked,       // 맞추는 중
        FinalShot,          // 마지막 과녁
        Miss,               // 놓침
    }

    // Item
    public enum Enum_ItemType
    {
        /// <summary>
        /// Values start at 1, so zero is not a valid item type; Max (11) is one past Roulette.
        /// </summary>
        Equipment = 1,
        ConsumableItem,
        Cash,
        Chip,
        Stamina,
        Package,
        SinglePlayArrowCountAdd,
        SinglePlayTimeCountAdd,
        ChallengeReset,
        Roulette,
        Max,
    }
    public enum Enum_IsGiftBox
    {
        GiftBox = 1,
        Immediately,
        Max
    }
    public enum Enum_IsPermanentItem
    {
        Permanent = 1,
        Temporary,
        Max
    }   
    public enum Enum_ItemSubFeature
    {
        NoDurability = 1,
        Durability,
        ReplaceWithBasicItem,
        CanNotUse,

        Max
    }
    public enum Enum_RouletteType
    {
        FreeRoulette = 1,
        PremiumRoulette,
        LuxuryRoulette,
        CashRoulette,
    }
    public enum Enum_Periodic_RewardType
    {
        FreeChip = 1,
        FreeRouletteItem,
    }
    // New Arch Val.
    public enum Enum_ConsumableItemType
    {
        /// <summary>
        /// Zero is none so default data carries no consumable type, unlike most enums here that
        /// start at 1.
        /// </summary>
        none = 0,
        ConsumableItem,
        Max
    }
    public enum Enum_ConsumeItemState
    {
        None = 0,
        Use,
        Reserve,
    }

    // Equipment
    public enum Enum_EquipType
    {
        none = 0,
        Bow,
        Arrow,
        Crosshair,
        Arm,
        Max
    }
    public enum Enum_EquipClass
    {
        /// <summary>
        /// Here none is 1, not 0, so a zero value is outside the declared members.
        /// </summary>
        none = 1,
        Standard,
        Premium,
        Max
    }

    // New Arch Val.
    public enum Enum_ProductFamily
    {
        /// <summary>
        /// Members are numbered in order, so appending before MAX keeps earlier values stable while
        /// inserting shifts them.
        /// </summary>
        none = 0,
        Cash,
        Chips,
        Tickets,
        Package,
        Hearts,
        PremiumRoulette,
        LuxuryRoulette,
        CashRoulette,
        Equipment_Bow,
        Equipment_Arrows,
        Equipment_Sight,
        Equipment_Sleeve,
        ChallengeReset,
        ConsumableItem_Wind,
        ConsumableItem_Zoom,
        ArrowCountAdd,
        TimeCountAdd,

        MAX
    }
    public enum Enum_GoodsType
    {
        Chip = 1,
        Cash,
        Stamina,
        Item,
        Items,
        Max
    }
    // ==New Arch Val.

    // Effect
    public enum Enum_EffectDuration
    {
        // Except TreasureBox
        Play = 1,
        /// <summary>
        /// Declared but marked unused; only Play is in use.
        /// </summary>
        Turn,       // 미사용
        Result,     // 미사용

        Max
    }
    public enum Enum_EffectType
    {
        /// <summary>
        /// Members after CheerUpBonus were appended, so existing stored values 0 to 4 keep their
        /// meaning.
        /// </summary>
        none = 0,
        ReduceWind,     // Add
        Zoom,           // Add
        WinnerBonus,
        CheerUpBonus,
        WindBreak,      // New Arch
        BringTargetClose, // New Arch Val.
        Power,          // New Arch Val.
        AimingSpeed,    // New Arch Val.

        Max,
    }


    // Common / Play - Local Save / Action & Coach Data

    // Turn
    public enum Enum_TurnType
    {
        Whole = 1,  // 한 턴 거부
        Single,     // 과녁 하나당 한 턴 거부
        Concurrent, // 동시에 쏘여지면서 이동하는 과녁
    }
    
    // Emotion
    public enum Enum_Emoticon
    {
        Smile = 0,
        Angry,
        Love,
        Cry,
        Fright,
        Praise,

        /// <summary>
        /// Max is the count of emoticons (6) because Smile starts at 0.
        /// </summary>
        Max,
    }


    // Cache

    // DrawData
    public enum Enum_DrawType
    {
        ShootOff = 1,       // 일반 슛 오프
        ExtendSet,          // 연장전 세트
        ExtendPoint,        // 연장전 포인트
        Draw,               // 무승부
    }
    public enum Enum_ScoreAddType
    {
        None = 1,
        Increase,
        Decrease,
    }

    // Round
    public enum Enum_RoundFactorType
    {
        RoundIndex = 0,
        RoundTime,
        ShotIndex,
    }

    // Score
    public enum Enum_SingleRewardType
    {
        None = 0,
        Bronze,
        Silver,
        Gold,
    }

    // Rank
    public enum Enum_RankingType
    {
        WinningChipsMyLeague = 0,
        WinningChipsFriend,
        WinningChipsNational,
        WinningChipsGlobal,
        Challenge,
        ArcheryPoint,

        /// <summary>
        /// Max is the count of ranking types (6) because numbering starts at 0.
        /// </summary>
        Max,
    }
    public enum Enum_RankingSortType
    {
        none = 0,
        Chips,
        Time,
        ArcheryPoint,
    }

    // PvP
    public enum Enum_PvPWinType
    {
        /// <summary>
        /// Each win type pairs with a play rule: SetScoreHigher with x10, ScoreHigher with score
        /// count, ScoreReach with rush.
        /// </summary>
        SetScoreHigher = 1,     // x10
        ScoreHigher,            // 합산점수제
        ScoreReach,             // 러시모드
        Bingo,                  // 빙고
    }


    //--------------------------------------------------------------
}
