namespace AnimationOrTween
{
	/// <summary>
	/// Animation direction used with Play calls.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the playback direction: -1 plays backward, 1 plays forward, and 0 flips
		/// the current one.
		/// </summary>
		Reverse = -1,
		Toggle  =  0,
		Forward =  1,
	}
}
