// Stand-in for the share service (not rebuilt): it prints that it shared.
using UnityEngine;

public static class IntegerMoreGames
{
	public static void Share ()
	{
		MonoBehaviour.print ("share: shared");
	}
}
