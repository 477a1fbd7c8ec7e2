using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	
	GameObject count;
	GUIText countext;
	GUITexture notification;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			downFun();
		}
		
	}
	void downFun(){
		// Only clicks inside this object's GUITexture open the more-games view.
		if(guiTexture.HitTest(Input.mousePosition))
			{
			PromiseAdsManager.Instance.ShowMoreGamesNew();
			}
	}
}
