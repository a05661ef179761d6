/*
 * Lists the device, server, server state and store kinds. Each enum ends with a Count member that
 * equals its number of valid values, and the device and store kinds use -1 for an invalid value.
 */
using UnityEngine;

namespace BraveRix
{
    /** 디바이스 종류.
    */
    public enum eOSType
    {
        eOSType_Invalid = -1,

        eOSType_Android = 0,
        eOSType_IOS,

        eOSType_Count
    }

    // Server Type.
    public enum eServerType : byte
    {
        /// <summary>
        /// The enum's underlying type is byte, so its values must stay within 0 to 255.
        /// </summary>
        eServerType_Dev = 0,
        eServerType_Real,
        eServerType_Review,
        eServerType_QA,

        eServerType_Count
    }

    public enum eServerState : byte
    {
        Closed = 0,
        Running,
        Count,
    }

    public enum eStoreType
    {
        eStoreType_Invalid = -1,

        eStoreType_Android = 0,
        eStoreType_IOS,
        eStoreType_Tstore,
        eStoreType_NaverApp,
        eStoreType_Facebook,
        eStoreType_Amazon,
        eStoreType_Wasabii,
        eStoreType_KTolleh,

        /// <summary>
        /// Evaluates to 8, one for each store kind from Android through KTolleh.
        /// </summary>
        eStoreType_Count,
    }
}
