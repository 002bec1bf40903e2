	/// <summary>
	/// Three positions: start, center and end are 0, 1 and 2.
	/// </summary>
	public enum eTPosType
	{
		start,
		center,
		end,
	};
