/*
 * Pins a fixed copy of one list item to the panel edge while that item's slot is scrolled out of
 * the clip region. Activate stores the index, caches the panel and scroll direction, and
 * subscribes OnWrapped to wrap events. Clear unsubscribes and hides the copy. Each wrap event
 * compares the slot with the panel corners, then either hides the copy or places it at the far or
 * near edge.
 */
using UnityEngine;

public class FixedScrollObject : MonoBehaviour {

	[SerializeField] private CustomUIWrapContent wrapContent			= null;
	[SerializeField] private UIScrollView scrollView					= null;
    [SerializeField] private Transform transFixxedTarget                = null;

    /// <summary>
    /// Index of the pinned item. The value -1 set by Clear makes OnWrapped return without moving
    /// anything.
    /// </summary>
    private int m_targetIndex;

	private UIPanel mPanel												= null;
	private bool mIsHorizontal											= false;

    private enum VIEW_STATE
    {
        HIDE = 0,
        SHOW_IN_SCROLL_MAX,
        SHOW_IN_SCROLL_MIN,
    }

	public void Clear() {
		m_targetIndex = -1;
		wrapContent.onWrappedContent -= OnWrapped;
		mPanel										= null;
		transFixxedTarget.gameObject.SetActive( false );
    }

    public void Activate( int target_index ) {
        m_targetIndex = target_index;
		wrapContent.onWrappedContent += OnWrapped;
		mPanel = scrollView.GetComponent<UIPanel>();
		mIsHorizontal								= (scrollView.movement == UIScrollView.Movement.Horizontal);
    }

	private void OnWrapped() {
		if ( m_targetIndex == -1 ) {
			return;
		}
		if ( mPanel == null ) {
			return;
		}
		VIEW_STATE state							= VIEW_STATE.HIDE;
		Vector3[] panel_corners						= mPanel.localCorners;
		if ( mIsHorizontal ) {
			// Slots sit at index times itemSize, so with itemSize 100 and index 5 the slot spans
			// 450 to 550, and a right corner at 400 puts it past the far edge.
			float base_x							= m_targetIndex * wrapContent.itemSize;
			float half_target_width					= wrapContent.itemSize * 0.5f;
			if ( (base_x + half_target_width) > panel_corners[ 2 ].x ) {
				state								= VIEW_STATE.SHOW_IN_SCROLL_MAX;
			} else if ( (base_x - half_target_width) < panel_corners[ 0 ].x ) {
				state								= VIEW_STATE.SHOW_IN_SCROLL_MIN;
			}
		} else {
			// Vertical slots step downward, hence the negated offset; corner 0 is the bottom-left
			// and corner 2 the top-right.
			float base_y							= -m_targetIndex * wrapContent.itemSize;
			float half_target_height				= wrapContent.itemSize * 0.5f;
			if ( (base_y - half_target_height) < panel_corners[ 0 ].y ) {
				state								= VIEW_STATE.SHOW_IN_SCROLL_MAX;
			} else if ( (base_y + half_target_height) > panel_corners[ 2 ].y ) {
				state								= VIEW_STATE.SHOW_IN_SCROLL_MIN;
			}
		}
		if ( state == VIEW_STATE.HIDE ) {
			transFixxedTarget.gameObject.SetActive( false );	
		} else {
			Vector3 pos								= transFixxedTarget.localPosition;
			if ( mIsHorizontal ) {
				float base_x						= mPanel.transform.localPosition.x + mPanel.clipOffset.x + mPanel.baseClipRegion.x;
				if ( state == VIEW_STATE.SHOW_IN_SCROLL_MAX ) {
					// Offsets from the clip centre by half the clip width minus half an item, so
					// an 800-wide clip centred at 0 with itemSize 100 places the copy at 350,
					// flush with the right edge.
					base_x							+= ( mPanel.baseClipRegion.z * 0.5f - wrapContent.itemSize * 0.5f );
					pos.x							= base_x;
				} else if ( state == VIEW_STATE.SHOW_IN_SCROLL_MIN ) {
					base_x							-= ( mPanel.baseClipRegion.z * 0.5f - wrapContent.itemSize * 0.5f );
					pos.x							= base_x;
				}
			} else {
				float base_y						= mPanel.transform.localPosition.y + mPanel.clipOffset.y + mPanel.baseClipRegion.y;
				if ( state == VIEW_STATE.SHOW_IN_SCROLL_MAX ) {
					base_y							-= ( mPanel.baseClipRegion.w * 0.5f - wrapContent.itemSize * 0.5f );
					pos.y							= base_y;
				} else if ( state == VIEW_STATE.SHOW_IN_SCROLL_MIN ) {
					base_y							+= ( mPanel.baseClipRegion.w * 0.5f - wrapContent.itemSize * 0.5f );
					pos.y							= base_y;
				}
			}
			transFixxedTarget.localPosition			= pos;
			transFixxedTarget.gameObject.SetActive( true );
		}
	}
}
