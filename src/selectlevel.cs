using UnityEngine;

/// <summary>
/// Level picker: a tap on an unlocked level chooses it and opens the plane picker; the arrows page
/// the levels.
/// </summary>
public class selectlevel : MonoBehaviour
{
	public GameObject levels;
	public static selectlevel obj;
	public static string selectedLevelName;
	RaycastHit hit = new RaycastHit ();
	Ray ray = new Ray ();
	int page;
	int totalPages = 2;
	int increase = 15;

	void Start ()
	{
		obj = this;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			int level;
			// Objects are named level1 to level11; level 1 is always open, level n once n levels are unlocked.
			if (Physics.Raycast (ray, out hit, 20) && hit.transform.name.StartsWith ("level") && int.TryParse (hit.transform.name.Substring (5), out level)
				&& (level == 1 || level <= PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs))) {
				selectedLevelName = hit.transform.name;
				MenuPage.currentLevel = level;
				Application.LoadLevel ("Selectplane");
			}
		}
	}

	/// <summary>
	/// Each page lies 15 to the right of the one before; the moves stop at the first and last page.
	/// </summary>
	public void rightMove ()
	{
		if (page < totalPages - 1) {
			page++;
			iTween.MoveTo (levels, iTween.Hash ("x", page * -increase, "time", 0.5f));
		}
	}

	public void leftMove ()
	{
		if (page > 0) {
			page--;
			iTween.MoveTo (levels, iTween.Hash ("x", page * -increase, "time", 0.5f));
		}
	}
}
