/// <summary>
/// Recipe grade, kept as a byte on buildings and recipes; common is the grade before any upgrade.
/// </summary>
public enum eCookGrade
{
	Grade_Common = 0,
};
