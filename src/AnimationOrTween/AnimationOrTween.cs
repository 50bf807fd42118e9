using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// This defines how to use the tween - can it play forward?   Backwards? Can it do both directions?
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The sign gives the play direction: -1 plays backwards, 1 plays forwards, and 0 toggles
        /// from the current direction.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// Event notification can trigger different types of actions, some of which require conditions.
    /// </summary >

    public enum Trigger
    {
        /// <summary>
        /// OnHover, OnPress, OnActivate and OnSelect fire on both edges, while the True and False
        /// variants fire on one edge only.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        /// <summary>
        /// Hover fires only when the pointer enters.
        /// </summary>
        OnHoverTrue,
        /// <summary>
        /// Hover fires only when the pointer leaves.
        /// </summary>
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

    /// <summary>
    /// What to do if the target game object is disabled.
    /// </summary >

    public enum EnableCondition
    {
        /// <summary>
        /// No action will be performed.
        /// </summary>

        DoNothing,

        /// <summary>
        /// The target object will be enabled.
        /// </summary>

        EnableThenPlay,

        /// <summary>
        /// The event will trigger even if the target object is disabled.
        /// Useful if you have something respond to events with the object disabled.
        /// </summary>

        IgnoreDisabledState,
    }

    /// <summary>
    /// What to do after the animation completes.
    /// </summary >

    public enum DisableCondition
    {
        /// <summary>
        /// The target game object will be disabled if the animation played was reversed.
        /// </summary>

        DisableAfterReverse = -1,

        /// <summary>
        /// Do not automatically disable the target game object.
        /// </summary>

        DoNotDisable = 0,

        /// <summary>
        /// The target game object will be disabled once the animation finishes.
        /// </summary>

        DisableAfterForward = 1,
    }
}
