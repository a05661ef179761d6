/*
 * Lists the kinds of version check result: valid kinds count up from 0, and -1 marks an invalid
 * result.
 */
using UnityEngine;

namespace BraveRix
{
    // Version Check Type.
    public enum eVersionCheckType
    {
        eVersionCheckType_Invalid = -1,

        eVersionCheckType_LowVersion = 0,
        eVersionCheckType_NormalVersion,
        eVersionCheckType_HighVersion,
        eVersionCheckType_ReviewVersion,
        eVersionCheckType_QAVersion,

        /// <summary>
        /// Evaluates to 5, the number of valid kinds.
        /// </summary>
        eVersionCheckType_Count
    }
}
