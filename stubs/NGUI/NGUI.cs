// Stand-in for the NGUI user-interface kit (global namespace): click listeners, widgets and labels,
// textures, clipped panels, scroll views, wrap contents and centring. Nothing is drawn; positions,
// clipping and wrapping are computed as the kit lays them out.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UITexture : UIWidget
{
	public Rect uvRect = new Rect(0, 0, 1, 1);
}

public class UIAtlas : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public delegate void OnClippingMoved(UIPanel panel);
	public OnClippingMoved onClipMove;
	public int depth;
	public Vector2 clipOffset;
	/// <summary>Centre (x, y) and size (z, w) of the clipped area.</summary>
	public Vector4 baseClipRegion;

	/// <summary>Bottom-left, top-left, top-right and bottom-right of the clipped area, in the panel's space.</summary>
	public Vector3[] localCorners
	{
		get
		{
			float x0 = clipOffset.x + baseClipRegion.x - baseClipRegion.z * 0.5f;
			float y0 = clipOffset.y + baseClipRegion.y - baseClipRegion.w * 0.5f;
			float x1 = x0 + baseClipRegion.z;
			float y1 = y0 + baseClipRegion.w;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public Movement movement = Movement.Horizontal;

	/// <summary>Scrolls the content: the panel moves and its clipping follows in the other direction.</summary>
	public void MoveRelative(Vector3 relative)
	{
		UIPanel panel = GetComponent<UIPanel>();
		transform.localPosition += relative;
		panel.clipOffset = new Vector2(panel.clipOffset.x - relative.x, panel.clipOffset.y - relative.y);
		if (panel.onClipMove != null) panel.onClipMove(panel);
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject { get; private set; }

	/// <summary>Scrolls the parent scroll view at once so the target sits at the centre of the panel.</summary>
	public void CenterOn(Transform target)
	{
		UIScrollView scrollView = GetComponentInParent<UIScrollView>();
		UIPanel panel = scrollView.GetComponent<UIPanel>();
		Vector3[] corners = panel.localCorners;
		Vector3 center = new Vector3((corners[0].x + corners[2].x) * 0.5f, (corners[0].y + corners[2].y) * 0.5f);
		Vector3 offset = target.localPosition + transform.localPosition - center;
		if (scrollView.movement == UIScrollView.Movement.Horizontal) offset.y = 0;
		else if (scrollView.movement == UIScrollView.Movement.Vertical) offset.x = 0;
		scrollView.MoveRelative(new Vector3(-offset.x, -offset.y, 0));
		centeredObject = target.gameObject;
	}
}

/// <summary>
/// Keeps a few child items laid out itemSize apart and moves the ones that leave the panel's
/// clipped area to the other end, asking onInitializeItem to fill them for their new index.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);
	public int itemSize = 100;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;
	protected UIPanel mPanel;
	protected UIScrollView mScroll;
	protected bool mHorizontal;
	protected List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mPanel != null) mPanel.onClipMove = p => WrapContent();
	}

	protected bool CacheScrollView()
	{
		mScroll = GetComponentInParent<UIScrollView>();
		if (mScroll == null) return false;
		mPanel = mScroll.GetComponent<UIPanel>();
		mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
		return true;
	}

	/// <summary>Lays the children out in a row (or column) from index 0.</summary>
	public void SortBasedOnScrollMovement()
	{
		if (!CacheScrollView()) return;
		mChildren.Clear();
		foreach (Transform t in transform) if (t.gameObject.activeSelf) mChildren.Add(t);
		for (int i = 0; i < mChildren.Count; i++)
		{
			mChildren[i].localPosition = mHorizontal ? new Vector3(i * itemSize, 0) : new Vector3(0, -i * itemSize);
			UpdateItem(mChildren[i], i);
		}
	}

	public virtual void WrapContent()
	{
		if (mPanel == null && !CacheScrollView()) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector3[] corners = mPanel.localCorners;
		float center = mHorizontal ? (corners[0].x + corners[2].x) * 0.5f - transform.localPosition.x
			: (corners[0].y + corners[2].y) * 0.5f - transform.localPosition.y;
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			Vector3 pos = t.localPosition;
			float along = mHorizontal ? pos.x : pos.y;
			float distance = along - center;
			float moved = along;
			if (distance < -extents) moved += extents * 2f;
			else if (distance > extents) moved -= extents * 2f;
			if (moved == along) continue;
			int realIndex = Mathf.FloorToInt((mHorizontal ? moved : -moved) / itemSize + 0.5f);
			if (minIndex != maxIndex && (realIndex < minIndex || realIndex > maxIndex)) continue;
			t.localPosition = mHorizontal ? new Vector3(moved, pos.y) : new Vector3(pos.x, moved);
			UpdateItem(t, i);
		}
	}

	protected virtual void UpdateItem(Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = mHorizontal ? Mathf.FloorToInt(item.localPosition.x / itemSize + 0.5f)
			: Mathf.FloorToInt(-item.localPosition.y / itemSize + 0.5f);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
