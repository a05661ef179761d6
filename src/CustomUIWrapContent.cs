using System;
using UnityEngine;

/// <summary>
/// NGUI's wrap content that tells its listeners each time it has rewrapped its items, and can be
/// reset to show a list of a given length from its start, or centred on one of its entries. Each
/// item is named by the list index it shows.
/// </summary>
public class CustomUIWrapContent : UIWrapContent
{
    public event Action onWrappedContent;
    bool m_isStarted;

    /// <summary>
    /// Lays the items out once: on the first frame, or earlier when SetCenter needs them.
    /// </summary>
    protected override void Start()
    {
        if (m_isStarted)
            return;
        m_isStarted = true;
        base.Start();
    }

    protected override void UpdateItem(Transform item, int index)
    {
        item.name = (mHorizontal ? Mathf.FloorToInt(item.localPosition.x / itemSize + 0.5f) : Mathf.FloorToInt(-item.localPosition.y / itemSize + 0.5f)).ToString();
        base.UpdateItem(item, index);
    }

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

    /// <summary>
    /// Shows a list of count entries (laid out again from its start when isReset) with the entry
    /// of index at the centre, stepping an item at a time so the items wrap along; an index
    /// outside the list leaves the view where it is.
    /// </summary>
    public void SetCenter(int count, int index, bool isReset)
    {
        Start();
        if (isReset)
            ResetContents(count);
        GameObject center = GetCenterItem();
        if (index < 0 || index >= count || center == null)
            return;
        Vector3 step = mHorizontal ? new Vector3(-itemSize, 0, 0) : new Vector3(0, itemSize, 0);
        int current = Convert.ToInt32(center.name);
        for (; current < index; current++)
            mScroll.MoveRelative(step);
        for (; current > index; current--)
            mScroll.MoveRelative(step * -1f);
        center = GetCenterItem();
        if (center.name == index.ToString() && GetComponent<UICenterOnChild>() != null)
            GetComponent<UICenterOnChild>().CenterOn(center.transform);
    }

    /// <summary>
    /// The shown item nearest the centre of the view, or null when none is shown.
    /// </summary>
    public GameObject GetCenterItem()
    {
        if (mPanel == null && !CacheScrollView())
            return null;
        Vector3[] corners = mPanel.localCorners;
        float center = mHorizontal ? (corners[0].x + corners[2].x) * 0.5f - transform.localPosition.x
            : (corners[0].y + corners[2].y) * 0.5f - transform.localPosition.y;
        GameObject nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (Transform t in transform)
        {
            float distance = Math.Abs((mHorizontal ? t.localPosition.x : t.localPosition.y) - center);
            if (t.gameObject.activeSelf && distance < nearestDistance)
            {
                nearest = t.gameObject;
                nearestDistance = distance;
            }
        }
        return nearest;
    }
}
