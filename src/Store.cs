/*
 * Store screen: animates the home, more-games and three purchase buttons in, and scrolls three
 * cloud textures. It exposes unlock methods through the static obj set in Start, and these methods
 * write fixed values straight into PlayerPrefs.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject noads;
	public GameObject unlockall;
	public GameObject unlockall2;
	/// <summary>
	/// Holds the latest Store instance from Start, so other code can call the unlock methods
	/// without a reference.
	/// </summary>
	public static Store obj;
	
	public GameObject cloudes1;
	public GameObject cloudes2;
	public GameObject cloudes3;
	
	private float movementSpeed = 0.06f;
	// Use this for initialization
	void Start ()
	{
		obj = this;
		anim ();
	}
	
	void anim ()
	{
		iTween.MoveFrom (homebtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 1.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		// More-games enters first at 0.2 s, and home enters last at 1.6 s, after the purchase
		// items.
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", 10, "time", 0.8, "delay", 0.2, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));

		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (moregamesbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.2, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));

		// The purchase buttons come from local z 15 at 0.6, 0.8 and 1 s and grow from zero scale.
		iTween.MoveFrom (noads, iTween.Hash ("z", 15, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (unlockall, iTween.Hash ("z", 15, "time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (unlockall2, iTween.Hash ("z", 15, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));


		iTween.ScaleFrom (noads, iTween.Hash ("x", 0, "y", 0, "time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (unlockall, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (unlockall2, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
	}

	// Update is called once per frame
	void Update ()
	{
		cloudes1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes2.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes3.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
	}

	public void unlockAllPlanes ()
	{
		// Overwrites the saved flight count with 5, whatever value was stored before.
		PlayerPrefs.SetInt (GameEnums.Totalflights, 5);
	}

	public void unlockAllPlanesNLevels ()
	{
		// Sets both counts to fixed values, 11 levels and 5 flights, replacing the stored ones
		// rather than raising them.
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, 11);
		PlayerPrefs.SetInt (GameEnums.Totalflights, 5);
		print ("from storee");
	}
}
