/*
 * Settings screen: slides and scales in the home, sound and more-games buttons in turn, and
 * scrolls three cloud textures every frame.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
	
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject soundbtn;
	
	public GameObject cloudes1;
	public GameObject cloudes2;
	public GameObject cloudes3;
	
	private float movementSpeed = 0.06f;
	
	void Start ()
	{
		anim ();
	}
	
	void anim ()
	{
		
	
		// MoveFrom starts each button at local x 15 and moves it back to its placed position;
		// delays of 0.6, 0.8 and 1 s stagger them.
		iTween.MoveFrom (homebtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 0.6, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (soundbtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 0.8, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		iTween.MoveFrom (moregamesbtn, iTween.Hash ("x", 15, "time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
		

		// Scale starts at zero in x and y and grows to the set scale alongside the slide.
		iTween.ScaleFrom (homebtn, iTween.Hash ("x", 0, "y", 0, "time", 0.8, "delay", 0.6, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (soundbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 0.8, "islocal", true, "easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom (moregamesbtn, iTween.Hash ("x", 0,"y",0,"time", 0.8, "delay", 1, "islocal", true, "easetype", iTween.EaseType.easeOutCirc));
	}

	// Update is called once per frame
	void Update ()
	{
		// The texture offset is 0.06 times elapsed game time, e.g. 0.3 at 5 s, and only the
		// horizontal axis moves.
		cloudes1.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes2.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
		cloudes3.renderer.material.mainTextureOffset = new Vector2 (Time.time * movementSpeed, 0);
    }
}
