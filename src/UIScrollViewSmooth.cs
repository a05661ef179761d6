using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a list's scroll view: the items shrink as they move away from the view's centre, down to
/// MIN_SCALE an item's size away, so the centred one stands out. Initialize gives it the items
/// and how many of them show entries.
/// </summary>
public class UIScrollViewSmooth : MonoBehaviour
{
    const float MIN_SCALE = 0.8f;

    List<Transform> m_items = new List<Transform>();

    public void Initialize(List<Transform> items, int count)
    {
        m_items = items.GetRange(0, Mathf.Min(count, items.Count));
    }

    void Update()
    {
        Vector3[] corners = GetComponent<UIPanel>().localCorners;
        Vector3 center = new Vector3((corners[0].x + corners[2].x) * 0.5f, (corners[0].y + corners[2].y) * 0.5f);
        foreach (Transform item in m_items)
        {
            Vector3 offset = item.localPosition + item.parent.localPosition - center;
            float distance = Mathf.Abs(offset.x) + Mathf.Abs(offset.y);
            float scale = 1f - (1f - MIN_SCALE) * Mathf.Min(distance / item.parent.GetComponent<UIWrapContent>().itemSize, 1f);
            item.localScale = new Vector3(scale, scale, 1f);
        }
    }
}
