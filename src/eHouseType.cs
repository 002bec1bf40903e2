/// <summary>
/// Whose house is loaded.
/// </summary>
public enum eHouseType
{
	My,
	Other,
	Model,
	Social_Tutorial_Model,
	Saju,
};
