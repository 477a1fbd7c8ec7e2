// Stand-in for the ad service (not rebuilt): it prints what it is asked to show.
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager : Object
{
	public static PromiseAdsManager Instance = new PromiseAdsManager ();
	public bool IsMoreGamesShowing;
	bool adsRemoved;

	public void ShowAd (GameState state)
	{
		if (!adsRemoved)
			MonoBehaviour.print ("ads: " + state + " ad asked for");
	}

	public void ShowMoreGamesNew ()
	{
		MonoBehaviour.print ("ads: more-games view asked for");
	}

	/// <summary>After the no-ads purchase no more ads are shown.</summary>
	public void RemoveAds ()
	{
		adsRemoved = true;
	}
}
