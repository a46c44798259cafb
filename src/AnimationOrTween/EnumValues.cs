using UnityEngine;

namespace AnimationOrTween
{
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

	public enum Direction
	{
		/// <summary>
		/// The values are signs: -1 for reverse, 0 for toggle, and Forward is 1.
		/// </summary>
		Reverse = -1,	// Tween will always play in reverse direction
		Toggle = 0,		// Tween will toggle between forward and reverse
		Forward,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Uses the same signs as Direction: -1 goes with reverse, 1 goes with forward, and 0 means
		/// the object is left enabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
