/*
 * Enums for playback control: which way to play, whether to disable afterwards, how to treat a
 * disabled target, and which input event starts playback.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are -1 and +1 around Toggle's 0, the same layout DisableCondition
        /// uses.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
