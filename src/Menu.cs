/*
 * Drives the main menu intro. The title, plane and four buttons slide and scale in on staggered
 * delays, then the plane bobs up and down for as long as the object lives. Three cloud textures
 * scroll slowly throughout, and a menu ad is shown when an ad manager exists.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	
	public GameObject Aeroplane;
	public GameObject title;
	public GameObject playbtn;
	public GameObject moregamesbtn;
	public GameObject settingsbtn;
	public GameObject storebtn;
	
	
	public GameObject cloudes1;
	public GameObject cloudes2;
	public GameObject cloudes3;
	
	/// <summary>
	/// This is slower than the other screens' 0.06, so the offset reaches only 0.2 after 10 s.
	/// </summary>
	private float movementSpeed = 0.02f;
	

	void Start ()
	{
        anim();
        if (PromiseAdsManager.Instance)
            PromiseAdsManager.Instance.ShowAd(GameState.MENU);
	}
	

	void anim ()
	{
		iTween.MoveFrom (title, iTween.Hash ("x", -15, "time", 0.5, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		// Only this tween has a completion callback: when the plane arrives it calls rb on this
		// object, which starts the bob loop.
		iTween.MoveFrom (Aeroplane, iTween.Hash ("x", -15, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc, "oncomplete", "rb", "oncompletetarget", this.gameObject));
		// The buttons follow at 0.2 s steps from 1.4 to 2 s and enter from local x 15, while the
		// title and plane come from x -15.
		iTween.MoveFrom (storebtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 1.4, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (settingsbtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 1.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (playbtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 1.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 2, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		

		iTween.ScaleFrom (Aeroplane, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (title, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (storebtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1.4, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (settingsbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (playbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (moregamesbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 2, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
	}

	/// <summary>
	/// rb and fb call each other through oncomplete, moving the plane between local y -1 and -1.4
	/// every 0.81 s (0.8 s tween plus 0.01 s delay), so the loop never ends on its own.
	/// </summary>
	void rb ()
	{
		print ("klklklkl");
		iTween.MoveTo (Aeroplane, iTween.Hash ("y", -1, "time", 0.8, "delay", 0.01, "islocal", true, "oncomplete", "fb", "OnCompleteTarget",this.gameObject));
	}

	void fb ()
	{
		
		print ("jjjj");
		iTween.MoveTo (Aeroplane, iTween.Hash ("y", -1.4, "time", 0.8, "delay", 0.01, "islocal", true, "oncomplete", "rb", "OnCompleteTarget",this.gameObject));
		
	}
    // Update is called once per frame
	void Update ()
	{
		cloudes1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes2.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes3.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
    }
}
