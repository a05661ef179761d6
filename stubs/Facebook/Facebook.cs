// Stand-in for the Facebook SDK's Facebook.Unity namespace: the lobby only names it in a using
// line, so it holds one marker type.
namespace Facebook.Unity
{
	public static class FacebookModule { }
}
