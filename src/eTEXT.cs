/// <summary>
/// string_common IDs named for the code. They are plain ints, so callers add offsets to them
/// (eText_70000546 + i reads the strings that follow).
/// </summary>
public static class eTEXT
{
	public const int eText_70000005 = 70000005;
	public const int eText_70000010 = 70000010;
	public const int eText_70000098 = 70000098;
	public const int eText_70000140 = 70000140;
	public const int eText_70000180 = 70000180;
	public const int eText_70000235 = 70000235;
	public const int eText_70000236 = 70000236;
	public const int eText_70000486 = 70000486;
	public const int eText_70000546 = 70000546;
}
