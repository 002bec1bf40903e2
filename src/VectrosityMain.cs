using UnityEngine;
using Vectrosity;

/// <summary>
/// Draws a flat green grid of 5 by 5 cells, each 0.5 units wide, on the plane z = -2. The grid is
/// built once in Start.
/// </summary>
public class VectrosityMain : MonoBehaviour
{
	// The VectorLine object - make it a member field because we only want to create it once and then update it
	VectorLine mGrid;

	Material mMat;

	void Start()
	{
		int rows = 5;

		// Make an array of points going from start to end, two points for each line
		int numPoints = (rows + 1) * 4;
		const float cellSize = 0.5f; // World-space size of each small square

		Vector3[] gridPoints = new Vector3[numPoints];

		int count = 0;
		for (int i = 0; i < rows; i++)
		{
			float pos = i * cellSize;
			gridPoints[count++] = new Vector3(pos, 0, -2);
			gridPoints[count++] = new Vector3(pos, rows * cellSize, -2);
		}
		// The loop stops before the last line, so the far edge at x = 2.5 is added here to close
		// the grid.
		gridPoints[count++] = new Vector3(rows * cellSize, 0, -2);
		gridPoints[count++] = new Vector3(rows * cellSize, rows * cellSize, -2);
		for (int i = 0; i < rows; i++)
		{
			float pos = i * cellSize;
			gridPoints[count++] = new Vector3(0, pos, -2);
			gridPoints[count++] = new Vector3(rows * cellSize, pos, -2);

		}
		// Adds the top edge at y = 2.5, which the loop above also leaves out.
		gridPoints[count++] = new Vector3(0, rows * cellSize, -2);
		gridPoints[count++] = new Vector3(rows * cellSize, rows * cellSize, -2);

		// Create the VectorLine object
		mGrid = new VectorLine("test", new Vector3[2], null, 1.0f);

		// Resize the object using the array we just made
		mGrid.Resize(gridPoints);

		mGrid.SetColor(Color.green);

		// Then call Draw, or in this case Draw3D since our object is in 3D space, and not on the screen in pixel coordinates
		mGrid.Draw3D();
	}

	void Update()
	{

	}
}
