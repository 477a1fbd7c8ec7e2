using UnityEngine;

public class loadingScreen : MonoBehaviour {

	GUITexture lScreen;
	void Start () {
		lScreen = GameObject.Find("LoadingScreen").guiTexture;
		// Stretches the image over the whole screen in pixels, once at start.
		lScreen.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
