/*
 * Maps grid numbers to world positions on a board 6 units wide, through a shared instance created
 * on first request.
 */
using UnityEngine;

public class OneLine_GridManager
{
	private static OneLine_GridManager gridmanager;

	public static OneLine_GridManager GetGridManger()
	{
		if(OneLine_GridManager.gridmanager == null)
		{
			OneLine_GridManager.gridmanager = new OneLine_GridManager();
		}
		return OneLine_GridManager.gridmanager;
	}
	public Vector3 GetPosForGrid(int gridNum)
	{
		float boardWidth = 6f;
		float boardHeight = boardWidth / 9f * 13f * 0.7f;
		float cellSize = boardWidth / 9f;
		// Column is gridNum % 10 and row is (gridNum - 1) / 10; for example, gridNum 12 gives x =
		// -3 + 0.333 + 2 × 0.667 ≈ -1.33 and row 1, so y ≈ 3.7 - 0.467 ≈ 3.23.
		float x = -boardWidth / 2f + cellSize / 2f + (float)(gridNum % 10) * cellSize;
		float y = boardHeight / 2f + cellSize * 1f - (float)((gridNum - 1) / 10) * cellSize * 0.7f;
		return new Vector3(x, y, 0f);
	}
}
