/// <summary>
/// PacketCode.h 와 맞춰 주세요.
/// </summary>
namespace BraveRix
{
	public enum eChattingErrorCode
	{
		/// <summary>
		/// Invalid is 0 and success is 1, so a zero code does not mean success; compare with
		/// Common_Successed.
		/// </summary>
		Invalid = 0,	//에러와 상관없는 값이 필요할 떄 사용하시면 됩니다.(히어로 해제 등)
		#region 회원가입 에러
        Common_Successed			    = 1, // 공용
        Failed_Unknow				    = 2, // 알 수 없는 이유로 실패!!
        Failed_Invalid_Notify_Secretkey	= 3, // 잘못된 노티의 시크릿키로 접근 했다.
		Failed_FullUser_In_TargetChannel= 4, // 채널의 인원이 가득 찼다.
		Failed_Invalid_ChattingServerMgr_Secretkey	= 5, // 잘못된 노티의 시크릿키로 접근 했다.
		#endregion
	};
}
