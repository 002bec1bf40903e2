/// <summary>
/// Slots of OptionInfo._Push that are not push kinds of their own; the picture flag shares the
/// photo push slot.
/// </summary>
public enum ePUSH
{
	SHOW_PICTURE = (int)ePushType.PHOTO,
};
