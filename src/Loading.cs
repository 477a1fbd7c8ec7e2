using UnityEngine;

/// <summary>
/// Loading scene: opens the scene named in levelName.
/// </summary>
public class Loading : MonoBehaviour
{
	public static string levelName;

	void Start ()
	{
		Application.LoadLevel (levelName);
	}
}
