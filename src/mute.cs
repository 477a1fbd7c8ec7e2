/*
 * Click handler that toggles game audio, leaving the stored flag to mute_sprite.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	
	public static bool muted;
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	// Use this for initialization
	void Start () {
		
	}

	void OnMouseDown()
	{
		print("OnMouseDown");

		// An unset key reads as not "true", so the first click mutes; mute_sprite.obj must already
		// be set by its Start.
		if(PlayerPrefs.GetString("muteon") !="true")
        {
	        muted = true;
	        AudioListener.volume = 0;
            mute_sprite.obj.ChangeTheDamnSprite();
        }
        else
        {
	        muted = false;
        AudioListener.volume = 1;
            mute_sprite.obj.ChangeTheDamnSprite();
        }
}
}
