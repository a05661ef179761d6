using System;
using UnityEngine;

/// <summary>
/// NGUI's wrap content that tells its listeners each time it has rewrapped its items, and can be
/// reset to show a list of a given length from its start.
/// </summary>
public class CustomUIWrapContent : UIWrapContent
{
    public event Action onWrappedContent;

    public override void WrapContent()
    {
        base.WrapContent();
        if (onWrappedContent != null)
            onWrappedContent();
    }

    /// <summary>
    /// Scrolls back to the start and lays the items out for indexes 0 to count - 1; items past
    /// the count are hidden.
    /// </summary>
    public void ResetContents(int count)
    {
        if (!CacheScrollView())
            return;
        minIndex = 0;
        maxIndex = Math.Max(count - 1, 0);
        mScroll.MoveRelative(new Vector3(-mScroll.transform.localPosition.x, -mScroll.transform.localPosition.y, 0));
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActive(i < count);
        SortBasedOnScrollMovement();
        WrapContent();
    }
}
