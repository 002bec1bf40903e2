/// <summary>
/// Buttons of the system popup: Close shows the close button only, YesNo the ok and cancel buttons.
/// </summary>
public enum ePopupStyle
{
	Close,
	YesNo,
};
