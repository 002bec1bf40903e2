/// <summary>
/// Login server choices Live, QA, MibeRa_InSide and Custom, valued 0 to 3 in order.
/// </summary>
public enum eLoginServerType
{
	Live,
	QA,
	MibeRa_InSide,
	Custom,
};
