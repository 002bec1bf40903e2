namespace AnimationOrTween
{
	/// <summary>
	/// Condition used when enabling objects prior to playing an animation.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, so a default value leaves the object as it is. EnableThenPlay is 1.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay,
	}
}
