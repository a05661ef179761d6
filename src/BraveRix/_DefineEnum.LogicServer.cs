using UnityEngine;

namespace BraveRix
{
    // Version Check Error Code.
    public enum eVersionCheckErrorCode
    {
        /// <summary>
        /// Zero means no result, so success is 1 and default values are never read as success.
        /// </summary>
        eVersionCheckErrorCode_Invalid = 0,
        eVersionCheckErrorCode_Common_Successed,
        eVersionCheckErrorCode_Failed_Unknow,
        eVersionCheckErrorCode_Failed_LowClientVersion,
        eVersionCheckErrorCode_Failed_ClosedServer,
    };

    // Push RS
    public enum ePushOnOff
    {
        /// <summary>
        /// Values are set explicitly so OFF is 0 and ON is 1 for any numeric exchange.
        /// </summary>
        ePushOnOff_OFF = 0,
        ePushOnOff_ON = 1,
    };

    public enum ePushErrorCode
    {
        /// <summary>
        /// Zero is Invalid, so a default code is never read as success.
        /// </summary>
        ePushErrorCode_Invalid = 0,

        ePushErrorCode_Success,                     // 성공한 경우
        ePushErrorCode_MsgIsNull,                   // 메서지 문자열이 비어있는 경우
        ePushErrorCode_AppIDIsInvalidate,           // APPID에 해당하는 애플리케이션이 등록되지 않은 경우
        ePushErrorCode_PushServiceInfoIsNull,       // 푸시 서비스 정보가 등록되지 않은 경우
        ePushErrorCode_ExceptionOccurrence,         // 시스템 장애인 경우

        ePushErrorCode_SecretKeyIsInvalidate,       // SecretKey값이 비정상인 경우
        /// <summary>
        /// This value reports normal web server operation, yet it is not Success (1).
        /// </summary>
        ePushErrorCode_WebServerNormalOperation,    // 웹서버가 정상동작한 경우
        ePushErrorCode_AppIsPushServiceNoRun,       // 애플리케이션의 푸시서비스가 가동중이 아닌 경우
    };

    public enum ePushOSType
    {
        ePushOSType_Invalid = -1,
        /// <summary>
        /// iOS is 0 here, unlike eOSType where Android is 0, so the two enums must not be cast into
        /// each other.
        /// </summary>
        ePushOSType_IOS = 0,
        ePushOSType_Android,
        ePushOSType_Both,
        ePushOSType_Count
    };

    public enum ePushTextID
    {
        ePushTextID_Invalid = -1,
        ePushTextID_ChangeRanking = 0,
        ePushTextID_Count,
    };

}
