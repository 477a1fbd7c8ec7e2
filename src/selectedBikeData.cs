/*
 * Runs the bike selection screen: Awake publishes obj, syncs the stored flight count with unlocked
 * levels, hides share and lock overlays, and animates buttons in. Clicks are raycast against named
 * colliders, and an unlocked pick records the bike and plane number, then loads the Loading scene.
 * Arrow handlers scroll the Bikes row with iTween.
 */
using UnityEngine;

public class selectedBikeData : MonoBehaviour {

	
	
	public GameObject Bikes;
	public static string selectedbike;
	public static bool cameFromLevelCompeter;
	public GameObject ShareButton;
	public GameObject sharetxt;
	public  GameObject lockTex3;
	public GameObject lockTex4;
	public GameObject lockTex5;
	public GameObject l3;
	public GameObject l4;
	public GameObject l5;
	public GameObject lvls;
	private int clickCount;
	public GameObject homebtn;
	public GameObject moregamesbtn;
	public GameObject arr1;
	public GameObject arr2;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	public static selectedBikeData obj;
	int bikesUnlocked;
	/// <summary>
	/// clickCount stops at totalBikes - 1 = 4; increase is the y step per scroll.
	/// </summary>
	int totalBikes = 5;
	int increase = 15;




	void Awake(){
		print(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)+"kkkkkkkkkk");
	obj = this;
	// Hiding share here also unlocks truck2, since Update checks the button's active state.
	if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) >= 2){
	ShareButton.gameObject.SetActive(false);
	sharetxt.SetActive(false);
	}
		checkBikesLockStatus();
		anim();
	}

	void anim(){
		// Each element starts offset or at zero scale and eases back to its editor pose: arrows at
		// 0.4 s, home at 0.6 s, more games at 0.8 s.
		iTween.MoveFrom(homebtn, iTween.Hash("x", 10, "time", 0.8,"delay", 0.6f, "islocal", true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.MoveFrom(moregamesbtn, iTween.Hash("x", 10, "time", 0.8,"delay", 0.8f, "islocal", true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(homebtn,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(moregamesbtn,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.8f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(arr1,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleFrom(arr2,iTween.Hash("x",0,"y",0,"time",0.8,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeOutCirc));

	}
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Rays reach 20 units; truck1 is always open, truck2 needs share hidden, truck3 to
			// truck5 need Totalflights of 3, 4 or 5.
			if(Physics.Raycast(ray,out hit,20)){
				if(hit.transform.name == "flightupg1"){
					selectedbike = "truck1";
					MenuPage.planenumber = 1;
					goToOtherLevel();
				}
				if(hit.transform.name == "flightupg2" && !ShareButton.gameObject.activeInHierarchy){
					selectedbike = "truck2";
					MenuPage.planenumber = 2;
					goToOtherLevel();
				}
				if(hit.transform.name == "flightupg3" && PlayerPrefs.GetInt(GameEnums.Totalflights) >= 3){
					selectedbike = "truck3";
					MenuPage.planenumber = 3;
					goToOtherLevel();
				}
				if(hit.transform.name == "flightupg4" && PlayerPrefs.GetInt(GameEnums.Totalflights) >= 4){
					selectedbike = "truck4";
					MenuPage.planenumber = 4;
					goToOtherLevel();
				}
				if(hit.transform.name == "flightupg5" && PlayerPrefs.GetInt(GameEnums.Totalflights) >= 5){
					selectedbike = "truck5";
					MenuPage.planenumber = 5;
					goToOtherLevel();
				}
			}

		}
	}
	void goToOtherLevel(){

		// Passes selectlevel's stored level name through Loading's static field before switching
		// scenes.
		Loading.levelName = selectlevel.selectedLevelName;
		print(Loading.levelName+"::levelname");
		Application.LoadLevel("Loading");
	}

	public void unlockshare(){
		print("-----------------------------------------------");
		sharetxt.SetActive(false);
		ShareButton.gameObject.SetActive(false);
		PlayerPrefs.SetInt(GameEnums.Totalflights, 2);

	}
	public void checkBikesLockStatus(){
		// Later checks overwrite earlier ones: 6 unlocked levels gives 4 flights, 8 gives 5; below
		// 4 the stored count is left alone.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 3){
		PlayerPrefs.SetInt(GameEnums.Totalflights,3);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 5){
		PlayerPrefs.SetInt(GameEnums.Totalflights,4);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs) > 7){
		PlayerPrefs.SetInt(GameEnums.Totalflights,5);
		}
		if(PlayerPrefs.GetInt(GameEnums.Totalflights)>2){
			sharetxt.SetActive(false);
			ShareButton.gameObject.SetActive(false);
		}
		print(PlayerPrefs.GetInt(GameEnums.Totalflights)+"=====totl"+PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs));
		// Overlays are only cleared while still active; the thresholds 4, 6 and 8 match the >3, >5
		// and >7 checks above for whole numbers.
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=4 && lockTex3.gameObject.activeInHierarchy ){
			lockTex3.SetActive(false);
			l3.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.Totalflights,3);
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=6 && lockTex4.gameObject.activeInHierarchy ){
			lockTex4.SetActive(false);
			l4.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.Totalflights,4);
			print("from selected bike dataaa");
		}
		if(PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)>=8 && lockTex5.gameObject.activeInHierarchy ){
			lockTex5.SetActive(false);
			l5.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.Totalflights,5);
		}

	}

	public void unlockShareBike(){
		PlayerPrefs.SetInt(GameEnums.Totalflights, 2);
		ShareButton.SetActive(false);
	}

	public void rightMove(){
		// From y 0, clickCount is forced to 1 and Bikes moves to -15; each later press goes 15
		// lower, up to -60 at count 4.
		if(clickCount < totalBikes-1)
		{
			clickCount = clickCount + 1;
			if(Bikes.transform.position.y == 0 )
			{
				clickCount = 1;
			}

			if(Bikes.transform.position.y!= -300)
			{
				iTween.MoveTo(Bikes, iTween.Hash("y", clickCount * -increase, "time", 0.5f));
			}
		}

	}

	public void leftMove(){
		if(clickCount > 0)
		{
			// Dropping to 0 targets y 0 exactly; otherwise the row rises 15 from its current y,
			// e.g. -45 to -30.
			if(Bikes.transform.position.y!= 0)
			{	clickCount = clickCount - 1;

				if(clickCount < 1)
				{
					iTween.MoveTo(Bikes, iTween.Hash("y", clickCount * increase, "time", 0.5));
				}
				else
				{
					iTween.MoveTo(Bikes, iTween.Hash("y", Bikes.transform.position.y + increase, "time",0.5f));
				}
			}

		}
	}




}
