/*
 * Draws a flat green outline of the buildable circle on the floor grid as a single VectorLine held
 * in static fields. Refresh takes the center tile from TileMgr and the tile count from Global,
 * then builds the points in Set. Show switches the line's layer between a visible one and a
 * non-rendered one. Show does nothing until Set has run, and again after Release, until the next
 * Refresh.
 */
using UnityEngine;
using Vectrosity;

/// <summary>
/// 원형 그리드를 화면에 표시하는 클래스.
/// </summary>
public class CircleGrid
{
    static VectorLine mGrid;
    static GameObject m_GO;
	static bool m_IsShow = false;

	static void Set(Vector3 vCenter, float fTileSize, int nTilePerLine,
		Color pColor)
	{
		// 그려질 타일가로세로 1축당의 크기
		float half = fTileSize * nTilePerLine * 0.5f;

		// Each of the two loops adds four points per step for nTilePerLine/2 steps, and each
		// center line adds two. With nTilePerLine 10 that is 20+2+20+2 = 44 = (10+1)*4.
		int nLine = (nTilePerLine + 1) * 4;
		Vector3[] pBuff = new Vector3[nLine];
		// 라인 개수
		// 가로, 세로 축에 들어가는 라인개수.

		int nIdx = 0;
		float fX, fZ;

		// Vertical lines at the left-side columns and their mirrors on the right. Each runs
		// between the first tile in that column whose center lies inside the radius and the
		// mirrored tile at the top.
		for (int i = 0; i < nTilePerLine / 2; ++i)
		{
			float minz = 0;
			float maxz = 0;

			fX = vCenter.x - half + i * fTileSize;
			for (int j = 0; j < nTilePerLine; ++j)
			{
				fZ = vCenter.z - half + j * fTileSize;
				Vector3 pos = new Vector3(
					fX + fTileSize * 0.5f,
					vCenter.y,
					fZ + fTileSize * 0.5f);
				// Example with tile 0.1 and 10 tiles, so the radius is 0.5: column i=0 has tile
				// centers at x -0.45, and the first one inside is j=3 (z -0.15). That gives a
				// segment from z -0.2 to +0.2 at x -0.5.
				if ((pos - vCenter).magnitude <= half)
				{
					minz = fZ;
					maxz = vCenter.z + half - j * fTileSize;
					break;
				}
			}

			pBuff[nIdx++] = new Vector3(fX, vCenter.y, minz);
			pBuff[nIdx++] = new Vector3(fX, vCenter.y, maxz);

			fX = vCenter.x + half - i * fTileSize;
			pBuff[nIdx++] = new Vector3(fX, vCenter.y, minz);
			pBuff[nIdx++] = new Vector3(fX, vCenter.y, maxz);
		}

		// 세로 축에 들어가는 라인개수. 2 로 나누어주는 이유는, 직경의 절반만 필요하기 때문이다.
		pBuff[nIdx++] = new Vector3(vCenter.x, vCenter.y, vCenter.z - half);
		pBuff[nIdx++] = new Vector3(vCenter.x, vCenter.y, vCenter.z + half);

		// The same scan with x and z swapped, giving horizontal lines at the bottom rows and their
		// mirrors at the top.
		for (int i = 0; i < nTilePerLine / 2; ++i)
		{
			float minx = 0;
			float maxx = 0;

			fZ = vCenter.z - half + i * fTileSize;
			for (int j = 0; j < nTilePerLine + 1; ++j)
			{
				fX = vCenter.x - half + j * fTileSize;
				Vector3 pos = new Vector3(
					fX + fTileSize * 0.5f,
					vCenter.y,
					fZ + fTileSize * 0.5f);
				if ((pos - vCenter).magnitude <= half)
				{
					minx = fX;
					maxx = vCenter.x + half - j * fTileSize;
					break;
				}
			}

			pBuff[nIdx++] = new Vector3(minx, vCenter.y, fZ);
			pBuff[nIdx++] = new Vector3(maxx, vCenter.y, fZ);

			fZ = vCenter.z + half - i * fTileSize;
			pBuff[nIdx++] = new Vector3(minx, vCenter.y, fZ);
			pBuff[nIdx++] = new Vector3(maxx, vCenter.y, fZ);
		}

		// 가로 축에 들어가는 라인개수. 2 로 나누어주는 이유는, 직경의 절반만 필요하기 때문이다.
		pBuff[nIdx++] = new Vector3(vCenter.x - half, vCenter.y, vCenter.z);
		pBuff[nIdx++] = new Vector3(vCenter.x + half, vCenter.y, vCenter.z);

		// Created once with two placeholder points; later calls reuse it and Resize replaces its
		// points.
		if (null == mGrid)
			mGrid = new VectorLine("CircleGrid", new Vector3[2], null,
				1.1f);

		mGrid.Resize(pBuff);
		mGrid.SetColor(pColor);
		mGrid.Draw3D();

        m_GO = mGrid.vectorObject;
	}

	public static void Refresh()
	{
        Vector3 vCenter;

		int centerTileIndex = CDefine.CenterTileIndex ();

        TileMgr.IndexToPos(centerTileIndex, centerTileIndex, out vCenter, eTPosType.start);

        int tileCount = Global.Get_Limit_Tile_Count();

        // Lifts the line just above the floor.
        vCenter.y = 0.01f;
        Color tileColor = new Color(0.7f, 1f, 0.7f);

        Set(vCenter, 0.1f, tileCount, tileColor);
	}

    /// <summary>
    /// 뷰모드 시 Grid클릭 당했을 경우, 자동으로 리드로윙을 해주기 위함.
    /// </summary>
    public static void ReDraw()
    {
        // Redraws only while shown and while the line still exists.
        if ( m_IsShow && null != mGrid )
        {
            mGrid.Draw3D();
        }
    }

    public static void Release()
    {
        m_GO = null;

        if (null != mGrid)
        {
            VectorLine.Destroy(ref mGrid);
        }
    }

	public static void Show( bool _Is )
    {
        if (null == m_GO)
            return;

		m_IsShow = _Is;

		if( _Is )
		{
			ObjLoader.SetLayer( m_GO, CDefine.Layer_BG_Building );
		}
		else
		{
			ObjLoader.SetLayer_Not_Render( m_GO );
		}
    }
}
