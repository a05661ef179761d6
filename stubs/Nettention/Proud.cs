// Stand-in for the ProudNet client library's message types.
namespace Nettention.Proud
{
	/// <summary>The id of a remote method call (a packet type).</summary>
	public enum RmiID : ushort
	{
		None = 0,
	}

	/// <summary>A packet's bytes.</summary>
	public class Message
	{
		public byte[] data;
	}
}
