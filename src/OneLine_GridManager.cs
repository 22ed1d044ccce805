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
		float num = 6f;
		float num2 = num / 9f * 13f * 0.7f;
		float num3 = num / 9f;
		// Cell size is 6/9. Example, gridNum 1: x = -3 + 0.333 + 0.667 = -2.0, y = 3.033 + 0.667 =
		// 3.7; each row of ten steps y down by about 0.467.
		float x = -num / 2f + num3 / 2f + (float)(gridNum % 10) * num3;
		float y = num2 / 2f + num3 * 1f - (float)((gridNum - 1) / 10) * num3 * 0.7f;
		return new Vector3(x, y, 0f);
	}
}
