using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls a vertical list of items to one of them.
/// </summary>
public class ScrollRectRefresh : MonoBehaviour
{
    private int count;

    public void Init(int count)
    {
        this.count = count;
    }

    /// <summary>
    /// The first item at the top of the view, the last at its bottom.
    /// </summary>
    public void Refresh(int index)
    {
        ScrollRect scrollRect = GetComponent<ScrollRect>();
        scrollRect.verticalNormalizedPosition = count > 1 ? 1 - (float)index / (count - 1) : 1;
    }
}
