/*
 * Runs when a level is lost. It banks the level score into the saved total without advancing
 * currentLevel, shows both scores and animates the home, retry and more-games buttons. It shows a
 * level-fail ad when an ad manager exists and scrolls three cloud textures every frame.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour
{

	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject retrybtn;	
	
	public TextMesh lvlScoreTxt;
	public TextMesh totalScoreTxt;
	
	public GameObject cloudes1;
	public GameObject cloudes2;
	public GameObject cloudes3;
	
	private float movementSpeed = 0.06f;
	
	
	void Start ()
	{
		anim ();
		// The lost level's score still counts toward the total, with the same read-add-write as on
		// level completion.
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);

		
		// Because currentLevel is not incremented here, this only writes when the stored unlock
		// count is below the level just played.
		if (MenuPage.currentLevel > PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		}
		
		lvlScoreTxt.text = MenuPage.lvlscore.ToString ();
		totalScoreTxt.text = MenuPage.totalscore.ToString ();
        
        // The null check lets the screen run when no PromiseAdsManager instance exists.
        if(PromiseAdsManager.Instance)
            PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);

	}
	
	
	void anim(){

		
		// Retry enters at 0.8 s and more-games last at 1 s, the reverse of the completion screen's
		// order.
		iTween.MoveFrom (homebtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (retrybtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		
	
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (retrybtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (moregamesbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
	}

	// Update is called once per frame
	void Update ()
	{
		cloudes1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes2.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes3.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
    }
}
