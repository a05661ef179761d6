using System;

/// <summary>
/// NGUI's wrap content that tells its listeners each time it has rewrapped its items.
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
}
