using System.Linq;

namespace NetworkCommon
{
    /// <summary>
    /// 레이어별 메시지를 조회하고 설정하는 인터페이스.
    /// </summary>
	public interface IPacket
    {
        /// <summary>
        /// Retrieves message for the given command.
        /// </summary>
        /// <param name="command">[in] command</param>
        /// <returns>message</returns>
        Nettention.Proud.Message GetMessage(Nettention.Proud.RmiID command);

        /// <summary>
        /// Retrieves a message from IPacket implementor.
        /// </summary>
        /// <param name="command">[in] command</param>
        /// <param name="layer">[in] given layer</param>
        /// <returns>message</returns>
		Nettention.Proud.Message GetMessage(Nettention.Proud.RmiID command, ePackableLayer layer);

        /// <summary>
        /// Sets the given message.
        /// </summary>
        /// <param name="message">[in] message</param>
		void SetMessage(Nettention.Proud.Message message);

        /// <summary>
        /// Sets the given message using given layer attribute.
        /// </summary>
        /// <param name="layer">[in] layer attribute</param>
        /// <param name="message">[in] message</param>
        void SetMessage(ePackableLayer layer, Nettention.Proud.Message message);
    }
}
