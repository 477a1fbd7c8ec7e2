/*
 * Keeps the mute button's sprite and the stored "muteon" flag in step: Start registers the static
 * obj and applies the saved flag to the listener volume and sprite, and ChangeTheDamnSprite flips
 * both sprite and flag.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {

	public Sprite sprite1;
	public Sprite sprite2;
	public SpriteRenderer spriteRenderer;
	public static mute_sprite obj;
	void Start () {
        obj = this;
		spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer.sprite == null)
        {
            spriteRenderer.sprite = sprite1;
        }
		if(PlayerPrefs.GetString("muteon")=="true")
		{
			print("in muteeeeeeeeee");
			AudioListener.volume = 0;
			spriteRenderer.sprite = sprite2;
		}else{
			AudioListener.volume = 1;
			print("sounddddddddddd");
			spriteRenderer.sprite = sprite1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		

		if(Input.GetMouseButtonDown(0)){

		}

		}

    public void ChangeTheDamnSprite()
    {
        
        // The current sprite, not the saved flag, decides the new state: sprite1 means unmuted, so
        // it switches to muted.
        if (spriteRenderer.sprite == sprite1)
        {
            
            PlayerPrefs.SetString("muteon", "true");
            spriteRenderer.sprite = sprite2;
        }
        else
        {
             
            PlayerPrefs.SetString("muteon", "false");
            spriteRenderer.sprite = sprite1;
        }
    }
	
}                                          
