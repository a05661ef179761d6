/*
 * Global types outside any namespace. They include an enum naming each sound clip, callback
 * delegates for UI, item and roulette events, force-touch availability states, achievement id
 * constants, analytics track kinds, and save flags. The last group are delegates that receive a
 * loaded animation, atlas, object, image, scene, sound or string together with its resource name.
 */
using UnityEngine;
using Nettention.Proud;
/// <summary>
/// Apart from None, members take implicit values by position, so inserting one in the middle
/// renumbers every later member; this matters wherever the number is stored or sent instead of the
/// name.
/// </summary>
public enum AttachedSoundData {
None,
AMB_ROULETTE,
BGM_LASTSET,
BGM_LOBBY,
INGAME_AMB_HARDWIND,
INGAME_AMB_WEEKWIND,
SE_ARROW_NORMAL,
SE_ARROW_PREMIUM,
SE_ARROW_SLOW_01,
SE_ARROW_SLOW_02,
SE_BINGOBOARD,
SE_BINGOLINE,
SE_BingoNoscore,
SE_BRONZEMEDALCLEAR,
SE_BRONZEMEDALCROWD,
SE_BUYTIMEARROW,
SE_CHALLENGEFAIL,
SE_ClapBig,
SE_ClapMiddle,
SE_ClapNormal,
SE_ClapSmall,
SE_CLASSIC_RESULT,
SE_CLASSIC_RESULT_WIN,
SE_COINGET,
SE_COUNTINUE,
SE_DISAPPOINTED,
SE_FASCINATING,
SE_FINALLOSE,
SE_FINALWIN,
SE_FINISH,
SE_GAUGE,
SE_GOLDMEDALCLEAR,
SE_GOLDMEDALCROWD,
SE_HEART_01,
SE_HEART_02,
SE_HEARTBINGO,
SE_MEDAL_LOST,
SE_MEDAL_TAKE,
SE_MISS_ROCKS,
SE_MISS_WOOD,
SE_MISSGROUND,
SE_MISSION_BRONZE,
SE_MISSION_GOLD,
SE_MISSION_SILVER,
SE_MISSIONCLEAR,
SE_MISSIONFAIL,
SE_NONEMEDAL,
SE_READY,
SE_READYBREATH,
SE_RESET,
SE_RESULT_LOSE,
SE_RESULT_POPUP,
SE_RESULT_TROPHY,
SE_RESULT_WIN,
SE_SET_CROWD_DRAW,
SE_SET_CROWD_LOSE,
SE_SET_CROWD_WIN,
SE_SETRESULT_TROPHY_APPEAR,
SE_SETRESULT_TROPHY_GET,
SE_SHOOT,
SE_SILVERMEDALCLEAR,
SE_SILVERMEDALCROWD,
SE_START,
SE_TITLE,
UI_BACKWARD,
UI_BUTTON,
UI_BUTTON_EMOJ,
UI_BUY,
UI_CHALLENGERESULT,
UI_EQUIP_ARROW,
UI_EQUIP_BOW,
UI_EQUIP_CROSSHAIR,
UI_EQUIPMENT,
UI_FRIENDNOTI,
UI_LEVELUP,
UI_MAP_SELECT,
UI_MULTI_CUTIN,
UI_MULTI_SEARCHING,
UI_MULTI_SEARCHING_DONE,
UI_NOTIFICATION,
UI_POPUP,
UI_RECEIVE,
UI_RIVALTURN,
UI_ROULETTE_CASH_PIN,
UI_ROULETTE_END,
UI_ROULETTE_PIN,
UI_ROULETTE_START,
UI_RUSH_POINT,
UI_SETEND,
UI_STAGE_INFO,
UI_START_1ON1,
UI_TIMERACE_ENTRYFEE,
UI_TURN_IN,
UI_TURN_OUT,
UI_UNLOCKGAME,
VO_1,
VO_10,
VO_10_EX,
VO_10POINT,
VO_10POINT_EX,
VO_11,
VO_11POINT,
VO_12,
VO_12POINT,
VO_13,
VO_13POINT,
VO_14,
VO_14POINT,
VO_15,
VO_15POINT,
VO_16,
VO_16POINT,
VO_1POINT,
VO_2,
VO_2POINT,
VO_3,
VO_3POINT,
VO_4,
VO_4POINT,
VO_5,
VO_5POINT,
VO_6,
VO_6POINT,
VO_7,
VO_7POINT,
VO_8,
VO_8_EX,
VO_8POINT,
VO_8POINT_EX,
VO_9,
VO_9_EX,
VO_9POINT,
VO_9POINT_EX,
VO_COUNT0,
VO_DRAW,
VO_FINISH,
VO_GO,
VO_READY,
VO_SET1,
VO_SET2,
VO_SET3,
VO_X10POINT_00,
VO_X10POINT_01,
VO_X10POINT_02,
VO_X10POINT_03,
VO_X10POINT_04,
VO_YOULOSE,
VO_YOUWIN,
}
public delegate void Callback(bool enabled);
public delegate void CallbackLastItem(bool useItem, TableHeader.Enum_ItemType type, int value);
public delegate void CallbackVoid();
public delegate void ChallengeResetCallback();
/// <summary>
/// Available is 0, so an unset ForceTouchState reads as Available, not Unknown.
/// </summary>
public enum ForceTouchState
{
    /// <summary>
    /// 사용가능 상태
    /// </summary>
    Available,
    /// <summary>
    /// 사용 불가능 상태
    /// </summary>
    Unavailable,
    /// <summary>
    /// 알수없음 상태
    /// </summary>
    Unknown,
    /// <summary>
    /// Xcode와 iOS 버전이 낮아서 Force Touch를 쓸수 없는 상태
    /// </summary>
    IncompatibleOS,
}
/// <summary>
/// Each member is a compile-time constant, so it can appear in switch cases and attribute
/// arguments.
/// </summary>
public static class GPGSIds
{
    public const string achievement_1st_winning_in_rush_mode = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_1st_spinning_in_free_roulette = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_1st_winning_in_classic_mode = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_1st_spinning_in_premium_roulette = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_get_5_points = "ACHIEVEMENT_ID_PLACEHOLDER_5";
}
/// <summary>
/// Tracking kinds: level, event, item purchase and timing.
/// </summary>
public enum GoogleTrackType
{
    GALevel,
    GAEvent,
    GAPurchaseItem,
    GATiming,
}
public delegate void RouletteCashRewardCallback();
/// <summary>
/// The optional parameter defaults to true here, while RouletteFreeSpinEndEvent and
/// RouletteRewardCallback default theirs to false; each default applies when the delegate is
/// invoked without the argument.
/// </summary>
public delegate void RouletteEndCallback(bool enabled = true);
public delegate void RouletteFreeSpinEndEvent(bool is_vedio = false);
public delegate void RouletteRewardCallback(bool is_colelct = false);
/// <summary>
/// Values are separate bits (Global 1, Ingame 2, PreCaching 4), so Global | Ingame is 3; without a
/// [Flags] attribute, ToString on 3 prints "3", not the member names.
/// </summary>
public enum SaveFlag
{
    None                    = 0,
    /// <summary>
    /// 라이프, 초코볼 등을 저장한다.
    /// </summary>
    Global                  = 1 << 0,
    /// <summary>
    /// 게임중 결과, 플레이 상태가 저장된다.
    /// </summary>
    Ingame                  = 1 << 1,
    /// <summary>
    /// 게임 시작시 미리 다음 게임을 위해 캐싱할지 플래그 
    /// </summary>
    PreCaching              = 1 << 2,
}
/// <summary>
/// Each loading callback passes the loaded asset with its resource name; the GameObject and image
/// forms also pass is_default, and the string form passes the asset name and text data.
/// </summary>
public delegate void delegateAniLoading     (AnimationClip clip, string res_name);
public delegate void delegateAtlasLoading   (UIAtlas atlas, string res_name);
public delegate void delegateGameObjectLoading(bool is_default, GameObject obj, string res_name);
public delegate void delegateImageLoading   (bool is_default, Texture2D img, string res_name);
public delegate void delegateSceneLoading   (string res_name);
public delegate void delegateSoundLoading   (AudioClip clip, string res_name);
public delegate void delegateStringLoading  (string asset_name, string data);
