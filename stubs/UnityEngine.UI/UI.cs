// Stand-in for Unity's UnityEngine.UI namespace: the scripts only name it in a using line (they
// draw with NGUI), so it holds one marker type.
namespace UnityEngine.UI
{
	public static class UIModule { }
}
