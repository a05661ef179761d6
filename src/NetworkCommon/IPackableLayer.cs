namespace NetworkCommon
{
    /// <summary>
    /// 이 인터페이스는 해당 인스턴스가 가지고 있는 'Layer' 속성을 조회하는 기능을 제공합니다.
    /// </summary>
	public interface IPackableLayer
    {
        /// <summary>
        /// 기존 패킹(델리게이트)의 레이어를 반환한다.
        /// </summary>
        /// <returns>기존 패킹(델리게이트)의 레이어를 반환한다.</returns>
        ePackableLayer Layer { get; }
    }
}


// vim:set ts=4 sw=4:
