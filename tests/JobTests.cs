/*
 * Each test loads a scene, feeds it host command strings such as wait, tap, drag, score, load and
 * screen, then checks transforms, saved PlayerPrefs ints, the current scene name and the text the
 * game writes to the console. The constructor resets the static game state the scenes share, and
 * disables no state between tests, so tests run one at a time. Scene registration happens once per
 * process, and every check on console text reads the shared output writer.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played as the host plays it: its scenes, its commands and the engine's frames.
/// Every test starts from an empty PlayerPrefs file and fresh game state.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects everything written to Console since the constructor ran, so DoesNotContain checks
	/// cover the whole test, not just the last command.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public JobTests ()
	{
		// xunit builds a new instance for each test, so each test gets its own new temp path and
		// saved ints from one test cannot reach another.
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.GetTempFileName ());
		// These statics outlive a test inside the process, so they are zeroed here before any
		// scene reads them.
		MenuPage.lvlscore = MenuPage.totalscore = MenuPage.currentLevel = MenuPage.lvlcoins = MenuPage.planenumber = 0;
		MenuPage.fromlvlpage = false;
		PromiseAdsManager.Instance = new PromiseAdsManager ();
		GoogleIAB.paid = false;
		AudioListener.volume = 1;
		// 1280x800 is the baseline screen; the Loading test expects exactly this inset, and the
		// wide-screen test changes it with a screen command.
		Screen.width = 1280;
		Screen.height = 800;
		// Replaces the process-wide console writer, which is another reason the tests must not run
		// in parallel.
		Console.SetOut (output);
		// Engine.scenes persists across tests, so the presence of Menu is taken to mean every
		// scene is already registered.
		if (!Engine.scenes.ContainsKey ("Menu"))
			Scenes.Register ();
	}

	/// <summary>
	/// Runs the commands in order through Host.Do.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Host.Do (command);
	}

	static Transform Find (string name) => GameObject.Find (name).transform;

	/// <summary>
	/// Compares local x and y to three decimal places; z is not checked.
	/// </summary>
	static void At (string name, float x, float y)
	{
		Assert.Equal (x, Find (name).localPosition.x, 3);
		Assert.Equal (y, Find (name).localPosition.y, 3);
	}

	/// <summary>
	/// Keys never set read as 0 here, which the unpaid and fresh-progress checks rely on.
	/// </summary>
	static int Saved (string key) => PlayerPrefs.GetInt (key);

	[Fact]
	public void MenuAnimatesInAsksForItsAdAndBobsThePlane ()
	{
		Engine.Load ("Menu");
		Assert.Contains ("MENU ad asked for", output.ToString ());
		// 2.9 seconds lets the menu intro animation settle before positions are checked.
		Do ("wait 2.9");
		At ("title", -1, 3);
		At ("playbtn", 6, -0.5f);
		Assert.Equal (1, Find ("storebtn").localScale.x, 3);
		Assert.Equal (Time.time * 0.02f, Find ("cloudes1").gameObject.renderer.material.mainTextureOffset.x, 4);
		// Low starts above and high below the bob range, so the first frame replaces both and 75
		// frames must reach -1.4 and -1.
		float low = 0, high = -2;
		for (int i = 0; i < 75; i++) {
			Engine.Frame ();
			low = Math.Min (low, Find ("Aeroplane").localPosition.y);
			high = Math.Max (high, Find ("Aeroplane").localPosition.y);
		}
		Assert.Equal (-1.4f, low, 3);
		Assert.Equal (-1f, high, 3);
	}

	[Fact]
	public void ButtonsPunchThenOpenTheirScreens ()
	{
		Engine.Load ("Menu");
		// Right after the tap the button is mid-punch, so its scale is off 1 and the scene has not
		// changed yet; 0.2 seconds later it has.
		Do ("wait 2.9", "tap storebtn");
		Assert.NotEqual (1, Find ("storebtn").localScale.x, 2);
		Assert.Equal ("Menu", Engine.scene);
		Do ("wait 0.2");
		Assert.Equal ("Store", Engine.scene);
		Do ("tap homebtn", "wait 0.2", "tap settingsbtn", "wait 0.2");
		Assert.Equal ("Settings", Engine.scene);
		Do ("tap homebtn", "wait 0.2", "tap playbtn", "wait 0.2");
		Assert.Equal ("Selectlevel", Engine.scene);
		Do ("tap moregamesbtn", "wait 0.2");
		Assert.Contains ("more-games view asked for", output.ToString ());
	}

	[Fact]
	public void TapsAreIgnoredWhileTheMoreGamesViewShows ()
	{
		Engine.Load ("Menu");
		// With this flag set, taps on play and more-games change nothing and log nothing.
		PromiseAdsManager.Instance.IsMoreGamesShowing = true;
		Do ("tap playbtn", "wait 0.3", "tap moregamesbtn", "wait 0.3");
		Assert.Equal ("Menu", Engine.scene);
		Assert.DoesNotContain ("more-games", output.ToString ());
	}

	[Fact]
	public void LevelMoreGamesButtonOpensTheViewOnlyWhenHit ()
	{
		Engine.Load ("level1");
		// A tap on another object must not open the view; only a hit on moregamesbtn does.
		Do ("tap AccelerationKey");
		Assert.DoesNotContain ("more-games", output.ToString ());
		Do ("tap moregamesbtn");
		Assert.Contains ("more-games view asked for", output.ToString ());
	}

	[Fact]
	public void SoundButtonMutesUnmutesAndIsRestored ()
	{
		Engine.Load ("Settings");
		Do ("tap soundbtn");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("soundoff", Find ("soundbtn").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("true", PlayerPrefs.GetString ("muteon"));
		// Volume is forced back to 1 so the reload proves the saved muteon value restores the
		// mute.
		AudioListener.volume = 1;
		Engine.Load ("Settings");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("soundoff", Find ("soundbtn").GetComponent<SpriteRenderer> ().sprite.name);
		Do ("tap soundbtn", "wait 1.8");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("false", PlayerPrefs.GetString ("muteon"));
		At ("soundbtn", 0, 0);
		Assert.Equal (Time.time * 0.06f, Find ("cloudes2").gameObject.renderer.material.mainTextureOffset.x, 4);
	}

	[Fact]
	public void StorePurchasesUnlockOnlyWhenPaid ()
	{
		Engine.Load ("Store");
		// Without payment each purchase only logs "not paid" and no counts are saved.
		Do ("tap noadsbtn", "wait 0.2", "tap unlockplanesbtn", "wait 0.2", "tap unlockall2", "wait 0.2");
		Assert.Contains ("billing: noads not paid", output.ToString ());
		Assert.Contains ("billing: unlockplanes not paid", output.ToString ());
		Assert.Contains ("billing: unlockall not paid", output.ToString ());
		Assert.Equal (0, Saved (GameEnums.Totalflights));
		Assert.Equal (0, Saved (GameEnums.TotalUnlockedLevs));
		// Once paid, unlocking planes saves 5 flights, unlocking all saves 11 levels, and buying
		// noads stops the Levelfail ad request.
		GoogleIAB.paid = true;
		Do ("tap unlockplanesbtn", "wait 0.2");
		Assert.Equal (5, Saved (GameEnums.Totalflights));
		Assert.Equal (0, Saved (GameEnums.TotalUnlockedLevs));
		Do ("tap unlockall2", "wait 0.2");
		Assert.Equal (11, Saved (GameEnums.TotalUnlockedLevs));
		Do ("tap noadsbtn", "wait 0.2", "load Levelfail");
		Assert.DoesNotContain ("LEVEL_FAIL ad", output.ToString ());
	}

	[Fact]
	public void LevelSelectPagesAndOpensThePlaneSelect ()
	{
		// Three unlocked levels make level3 tappable; two pages right leave the level strip at x
		// -15, two pages left return it to 0.
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, 3);
		Engine.Load ("Selectlevel");
		Do ("tap arrowright", "wait 0.7", "tap arrowright", "wait 0.7");
		At ("levels", -15, 0);
		Do ("tap arrowleft", "wait 0.7", "tap arrowleft", "wait 0.7");
		At ("levels", 0, 0);
		Do ("tap level3");
		Assert.Equal ("Selectplane", Engine.scene);
		Assert.Equal (3, MenuPage.currentLevel);
		Assert.Equal ("level3", selectlevel.selectedLevelName);
	}

	[Fact]
	public void LockedLevelsAndPlanesDoNothing ()
	{
		// With fresh prefs only level1 opens the plane select, and planes 2 and 3 stay locked.
		Engine.Load ("Selectlevel");
		Do ("tap level2");
		Assert.Equal ("Selectlevel", Engine.scene);
		Do ("tap level1");
		Assert.Equal ("Selectplane", Engine.scene);
		Do ("tap flightupg2", "tap flightupg3");
		Assert.Equal ("Selectplane", Engine.scene);
	}

	[Fact]
	public void PlaneLocksFollowProgress ()
	{
		Engine.Load ("Selectplane");
		Assert.True (GameObject.Find ("sharebtn"));
		// Expected flights per level count: 3 gives 0, 4 gives 3, 6 gives 4, 8 gives 5; each lock
		// object exists only below 4, 6 or 8.
		foreach (int levels in new[] { 3, 4, 6, 8 }) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, levels);
			Engine.Load ("Selectplane");
			Assert.Equal (levels > 7 ? 5 : levels > 5 ? 4 : levels > 3 ? 3 : 0, Saved (GameEnums.Totalflights));
			Assert.Equal (levels < 4, (bool)GameObject.Find ("lockTex3"));
			Assert.Equal (levels < 6, (bool)GameObject.Find ("l4"));
			Assert.Equal (levels < 8, (bool)GameObject.Find ("lockTex5"));
		}
		Assert.False (GameObject.Find ("sharebtn"));
	}

	[Fact]
	public void SharingUnlocksPlaneTwoWhichOpensItsLevelThroughLoading ()
	{
		// The chosen level name is what the unlocked plane opens, through the Loading scene.
		selectlevel.selectedLevelName = "level2";
		Engine.Load ("Selectplane");
		Do ("tap arrowrighttsel", "wait 0.7");
		At ("Bikes", 0, -15);
		Do ("tap sharebtn", "wait 0.2");
		Assert.Contains ("share: shared", output.ToString ());
		Assert.Equal (2, Saved (GameEnums.Totalflights));
		Assert.False (GameObject.Find ("sharebtn"));
		Do ("tap flightupg2");
		Assert.Contains ("scene Loading", output.ToString ());
		Assert.Equal ("level2", Engine.scene);
		Assert.Equal (2, MenuPage.planenumber);
	}

	[Fact]
	public void LoadingFillsTheScreenAndOpensItsScene ()
	{
		Loading.levelName = "level5";
		Engine.Load ("Loading");
		// After one frame the loading image fills the 1280x800 screen and the named level is
		// loaded.
		GUITexture image = GameObject.Find ("LoadingScreen").guiTexture;
		Engine.Frame ();
		Assert.Equal ("(0, 0, 1280, 800)", image.pixelInset.ToString ());
		Assert.Equal ("level5", Engine.scene);
	}

	[Fact]
	public void GearKnobDragsAndStaysWithinItsLimits ()
	{
		Engine.Load ("level1");
		Assert.Equal ("(0, 0, 85, 85)", GameObject.Find ("UpKey").guiTexture.pixelInset.ToString ());
		GUITexture knob = GameObject.Find ("GearBox").guiTexture;
		// The first drag leaves the knob at 626; further drags stop at the upper limit 640 and the
		// lower limit 416.
		Do ("drag GearBox 100");
		Assert.Equal (536 + 90, knob.pixelInset.y, 3);
		Do ("drag GearBox 100");
		Assert.Equal (640, knob.pixelInset.y, 3);
		Do ("drag GearBox -500");
		Assert.Equal (416, knob.pixelInset.y, 3);
	}

	[Fact]
	public void CameraFollowsCamAndLooksAtTheTarget ()
	{
		Engine.Load ("level1");
		// After one frame cam copies the player's rotation, and the camera sits at (0, 2, -6) and
		// yaws 90 degrees to face the target 4 units along x (0.7071 is sin 45°).
		Find ("Player").localRotation = new Quaternion (0, 0, 0.6f, 0.8f);
		Find ("CamTarget").position = Find ("cam").position + new Vector3 (4, 0, 0);
		Engine.Frame ();
		Transform camera = Camera.main.transform;
		Assert.Equal ("(0, 2, -6)", camera.position.ToString ());
		Assert.Equal ("(0, 0, 0.6, 0.8)", Find ("cam").localRotation.ToString ());
		Quaternion turn = camera.localRotation;
		Assert.Equal (new[] { 0, 0.7071f, 0, 0.7071f }, new[] { turn.x, turn.y, turn.z, turn.w }, (a, b) => Math.Abs (a - b) < 0.001f);
	}

	[Fact]
	public void LevelCompleteSavesScoreAdvancesAndGoesToTheMenu ()
	{
		// Level complete adds 50 to 100 for 150, moves level 3 to 4 and saves 4 unlocked levels.
		PlayerPrefs.SetInt (GameEnums.Totalscore, 100);
		MenuPage.currentLevel = 3;
		Do ("score 50", "load Levelcomplete");
		Assert.Equal (150, Saved (GameEnums.Totalscore));
		Assert.Equal ("50", Find ("lvlscore").GetComponent<TextMesh> ().text);
		Assert.Equal ("150", Find ("totalscore").GetComponent<TextMesh> ().text);
		Assert.Equal (4, MenuPage.currentLevel);
		Assert.Equal (4, Saved (GameEnums.TotalUnlockedLevs));
		Assert.Contains ("LEVEL_COMPLETE ad asked for", output.ToString ());
		Do ("wait 1.8");
		At ("nextbtn", 4, -2);
		Assert.Equal (Time.time * 0.06f, Find ("cloudes3").gameObject.renderer.material.mainTextureOffset.x, 4);
		Do ("tap nextbtn", "wait 0.2");
		Assert.Contains ("scene Loading", output.ToString ());
		Assert.Equal ("Menu", Engine.scene);
		Assert.True (MenuPage.fromlvlpage);
	}

	[Fact]
	public void LevelFailKeepsTheLevelAndRetriesItThroughLoading ()
	{
		PlayerPrefs.SetInt (GameEnums.Totalscore, 100);
		MenuPage.currentLevel = 3;
		// Level fail also adds the score but keeps level 3; retry clears lvlscore and reloads
		// level3.
		Do ("score 50", "load Levelfail");
		Assert.Equal (150, Saved (GameEnums.Totalscore));
		Assert.Equal ("150", Find ("totalscore").GetComponent<TextMesh> ().text);
		Assert.Equal (3, MenuPage.currentLevel);
		Assert.Equal (3, Saved (GameEnums.TotalUnlockedLevs));
		Assert.Contains ("LEVEL_FAIL ad asked for", output.ToString ());
		Do ("tap retrybtn", "wait 0.2");
		Assert.Equal ("level3", Engine.scene);
		Assert.Equal (0, MenuPage.lvlscore);
	}

	[Fact]
	public void GameWinSavesScoreAndUnlocksTheNextLevelButNeverLowersIt ()
	{
		// Winning at level 10 saves 11 unlocked levels; a later win at level 2 doubles the total
		// to 140 but leaves 11.
		MenuPage.currentLevel = 10;
		Do ("score 70", "load Gamewin");
		Assert.Equal (15, Find ("homebtn").localPosition.z, 3);
		Assert.Equal ("70", Find ("totalscore").GetComponent<TextMesh> ().text);
		Assert.Equal (11, Saved (GameEnums.TotalUnlockedLevs));
		Do ("wait 1.3");
		Assert.Equal (0, Find ("moregamesbtn").localPosition.z, 3);
		MenuPage.currentLevel = 2;
		Do ("load Gamewin");
		Assert.Equal ("140", Find ("totalscore").GetComponent<TextMesh> ().text);
		Assert.Equal (11, Saved (GameEnums.TotalUnlockedLevs));
	}

	[Fact]
	public void MenuFitsItsTitleAndMoreGamesButtonToAWiderScreen ()
	{
		// 1600/1280 = 1.25, so the title moves from x -1 to -1.25 and both objects scale by 1.25.
		Do ("screen 1600 800");
		Engine.Load ("Menu");
		Do ("wait 2.9");
		At ("title", -1.25f, 3);
		Assert.Equal ("(1.25, 1, 1)", Find ("title").localScale.ToString ());
		At ("moregamesbtn", 7.5f, -2);
		Assert.Equal ("(1.25, 1.25, 1)", Find ("moregamesbtn").localScale.ToString ());
	}
}
