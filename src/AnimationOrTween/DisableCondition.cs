namespace AnimationOrTween
{
	/// <summary>
	/// Condition used when disabling objects after an animation.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These values mirror Direction. The object is disabled only after a play in the matching
		/// direction, and 0 never disables it.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
