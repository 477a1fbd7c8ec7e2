/*
 * Adds the won level's score to the saved total, advances currentLevel and unlocks it if it is
 * new, shows both scores and slides the two buttons in.
 */
using UnityEngine;

public class Gamewin : MonoBehaviour
{
	
	public GameObject homebtn;
	public GameObject moregamesbtn;
	
	public TextMesh lvlScoreTxt;
	public TextMesh totalScoreTxt;
	
	
	void Start ()
	{
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		
		MenuPage.currentLevel++;
		
		lvlScoreTxt.text = MenuPage.lvlscore.ToString ();
		totalScoreTxt.text = MenuPage.totalscore.ToString ();
		
		// This check only ever raises the unlocked count: at level 4 with 3 unlocked, it saves 4.
		if (MenuPage.currentLevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		}
		anim ();
	}
	
	
	void anim ()
	{
		
		// Both buttons enter from local z 15, 0.39 s apart.
		iTween.MoveFrom (homebtn, iTween.Hash ("z", 15, "time", 0.8, "delay", 0.01, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("z", 15, "time", 0.8, "delay", 0.4, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		
	}
}
