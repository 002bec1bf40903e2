/// <summary>
/// A tile index on the grid.
/// </summary>
public struct Point
{
	public int x;
	public int y;

	public Point( int _x, int _y )
	{
		x = _x;
		y = _y;
	}
}
