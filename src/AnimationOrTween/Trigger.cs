namespace AnimationOrTween
{
	/// <summary>
	/// Reasons for triggering an animation
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The plain triggers OnHover, OnPress, OnActivate and OnSelect fire on both states. The
		/// True and False variants fire on only one of them.
		/// </summary>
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
