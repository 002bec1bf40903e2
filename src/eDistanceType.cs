/// <summary>
/// Camera distance band, by zoom rate against view_attribute's ranges.
/// </summary>
public enum eDistanceType
{
	Short,
	Normal,
	Long,
};
