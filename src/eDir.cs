/// <summary>
/// Direction on the tile grid: Right is +x, Down is +y.
/// </summary>
public enum eDir
{
	Right,
	Down,
	Left,
	Up,
};
