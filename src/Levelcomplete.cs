/*
 * Runs when a level is won. It banks the level score into the saved total, moves to the next level
 * and unlocks it, and shows both scores. It then animates the three buttons in, requests a
 * level-complete ad and scrolls three cloud textures every frame. The next button reaches
 * gonextlevel through the static obj set in Start.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject nextbtn;	
	
	public TextMesh lvlScoreTxt;
	public TextMesh totalScoreTxt;
	/// <summary>
	/// Start sets this to the latest instance, so button handlers can call gonextlevel without a
	/// reference.
	/// </summary>
	public static Levelcomplete obj;
	public GameObject cloudes1;
	public GameObject cloudes2;
	public GameObject cloudes3;
    
    private float movementSpeed = 0.06f;
	// Use this for initialization
	void Start () {
		
		obj = this;
		
		// Reads the stored total, then writes it back: 300 saved plus a level score of 50 stores
		// 350.
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		
		MenuPage.currentLevel++;
		
		if (MenuPage.currentLevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		}
		
		lvlScoreTxt.text = MenuPage.lvlscore.ToString ();
		totalScoreTxt.text = MenuPage.totalscore.ToString ();
		
		
	
		anim ();

        PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	
	}
	
	public void gonextlevel ()
	{
		// Goes through the Loading scene back to the menu and clears the level's coin count.
		Loading.levelName = "Menu";
		Application.LoadLevel ("Loading");
		MenuPage.fromlvlpage = true;
		MenuPage.lvlcoins=0;
	}
	
	void anim (){
		
		// The buttons slide in from local x 10 and grow from zero scale, starting 0.6, 0.8 and 1 s
		// after Start.
		iTween.MoveFrom (homebtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (nextbtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		
	
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (moregamesbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (nextbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		
	}
    // Update is called once per frame
	void Update ()
	{
		// The offset grows by 0.06 per second of game time, so at 10 s it is 0.6.
		cloudes1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes2.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes3.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
    }
}
