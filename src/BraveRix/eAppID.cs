/*
 * Enum numbering the apps: only the -1 invalid id and the 0 first id are explicit, and each later
 * member counts up by one from there.
 */
namespace BraveRix
{
	/// <summary>
	/// /서버와 맞춰 주세요.
	/// </summary>
	public enum eAppID
	{
		eAppID_Invalid = -1,
		eAppID_CheerySports = 0,
		eAppID_HellGate,
		eAppID_HalloWeen,
		eAppID_GunZombie2forZenmetor,
		eAppID_ZZBforKakao,
		eAppID_ZZBforFaceBook,
		eAppID_Muhansangsa,
		eAppID_WinterSports,
		eAppID_BowlingKing,
		eAppID_CheerySportsForBand,
        eAppID_CheerySportsTaiwan,
        eAppID_PuzzleForKakao,
        eAppID_CheeryBubbleForKakao,
		eAppID_MuhanForUSA,
		eAppID_MuhanForJapan,
		eAppID_GunZombie2Renew,
		eAppID_BowlingKingForKakao,
		eAppID_MuhanForChina,		//교차 프로모션에서는 쓰지 마시오
		eAppID_MuhanForTaiwan,      //교차 프로모션에서는 쓰지 마시오
		eApp_High5,
        eApp_FX,
		eAppID_MuhanForWelvevio,
		eAppID_PuzzleForGlobal,
		eAppID_Archery,
		/// <summary>
		/// Count follows the last id, so it equals the number of members from 0 upward, and any id
		/// from 0 to Count - 1 is in range.
		/// </summary>
		eAppID_Count
	}
}
