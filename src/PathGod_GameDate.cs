/*
 * Static flags shared as process-wide game state.
 */
using UnityEngine;

public class PathGod_GameDate
{
	public static bool IsAgainGame = false;
	public static bool Isfirst = true;
}
