/*
 * Enums naming the kinds of reported event and the store platform to open.
 */
namespace BraveRix
{
	public enum CPM_EventType
	{
		Regist,
		Login,
		LevelUp,
		Tutorial
	}
	public enum CPM_OpenStoreType
	{
		android,
		ios,
		facebook,
		amazon
	}
}
