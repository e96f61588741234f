/*
 * Option enums for tweens and animations: trigger event, play direction, and enabling or disabling
 * around play.
 */
namespace AnimationOrTween
{
    public enum Trigger
    {
        OnClick = 0,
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

    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
    }

    public enum DisableCondition
    {
        /// <summary>
        /// Matches the signs of Direction, -1 for reverse and 1 for forward, with 0 meaning no
        /// disable.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
