/*
 * Restarts, through AniUtility.ResetPlay, every configured Animation whose paired clip name
 * exactly matches the name passed to OnCall, and leaves the others untouched.
 */
using UnityEngine;

public class OtherAnimationCall : MonoBehaviour {

	[SerializeField]	private OtherAnimation[] otherAnims;

/// <summary>
/// 특정 애니메이션 재생
/// </summary>
/// <param name="aniClipName"></param>
	void OnCall (string aniClipName) {
		foreach (OtherAnimation otherAnim in otherAnims) {
			if ( otherAnim.animClipName.CompareTo(aniClipName) == 0 ) {
				AniUtility.ResetPlay( otherAnim.otherAnim , aniClipName );
			}
		}
	}

	[System.Serializable]
	private class OtherAnimation {
		public Animation otherAnim;
		public string animClipName = string.Empty;
	}
}
