/// <summary>
/// Codes that travel inside packets.
/// </summary>
public static class PacketInfo
{
	/// <summary>
	/// Quest character index, the same everywhere: Chamo 0, Darje 1, Sage 2, Thyme 3, Mate 4.
	/// </summary>
	public static class ePlayManageType
	{
		public const int Quest_Sha		= 0;
		public const int Quest_Darje	= 1;
		public const int Quest_MaeSage	= 2;
		public const int Quest_Tim		= 3;
		public const int Quest_pail		= 4;
	}
}
