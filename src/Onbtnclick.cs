/*
 * Attached to a clickable button. A click records the object's name and plays a punch-scale; when
 * that finishes, btnfun acts on the name by loading a scene, calling another screen's static
 * instance or starting a purchase.
 */
using UnityEngine;

public class Onbtnclick : MonoBehaviour
{
	string btn = string.Empty;
	
	// Use this for initialization
	void Start ()
	{

	}

	void OnMouseDown ()
	{
		btn = gameObject.name;
		// The oncomplete callback delays the action by 0.2 s, until the punch animation ends.
		iTween.PunchScale (gameObject, iTween.Hash ("x", 0.7, "time", 0.2, "islocal", true,"oncomplete", "btnfun", "OnCompleteTarget", this.gameObject));
	}
	

	void btnfun ()
	{
        // Clicks are ignored while the more-games view is open.
        if (PromiseAdsManager.Instance && PromiseAdsManager.Instance.IsMoreGamesShowing)
            return;

		// The switch matches the GameObject's exact name; any name not listed does nothing.
		switch (btn) {
		case "sharebtn":
			IntegerMoreGames.Share ();
			selectedBikeData.obj.unlockshare ();
			break;
		case "homebtn":
			Application.LoadLevel ("Menu");
			break;
		case "storebtn":
			Application.LoadLevel ("Store");
			break;
		case "playbtn":
				Application.LoadLevel ("Selectlevel");
			break;
		case "settingsbtn":
			Application.LoadLevel ("Settings");
			break;
		case "moregamesbtn":
                PromiseAdsManager.Instance.ShowMoreGamesNew();
			break;
		case "retrybtn":
			// Replays the current level through Loading, so currentLevel 3 loads level3, and
			// resets the coins and score.
			Loading.levelName = "level" + MenuPage.currentLevel;
			Application.LoadLevel ("Loading");
			MenuPage.lvlcoins=0;
			MenuPage.lvlscore=0;
			break;
		case "nextbtn":
			Levelcomplete.obj.gonextlevel ();
			break;
		case "arrowleft":
			selectlevel.obj.leftMove ();
			break;
		case "arrowright":
			selectlevel.obj.rightMove ();
			break;
		case "arrowlefttsel":
			selectedBikeData.obj.leftMove ();
			break;
		case "arrowrighttsel":
			selectedBikeData.obj.rightMove ();
			break;
		case "noadsbtn":
			GoogleIAB.purchaseProduct (IntegerInApps.Instance.allSkus[0]);
			break;
		case "unlockplanesbtn":
			GoogleIAB.purchaseProduct (IntegerInApps.Instance.allSkus[1]);
		break;
		case "unlockall2":
			GoogleIAB.purchaseProduct (IntegerInApps.Instance.allSkus[2]);
		break;
		}

	}
}
