/*
 * Registers a builder under each scene name in Engine.scenes, and Engine.Load runs that builder
 * after dropping the old scene's objects. Each builder makes GameObjects through Make, and every
 * new GameObject joins Engine.objects in the order it is made. The builder then hands the objects
 * to the fields of the scene's behaviours. That order matters: the engine runs Awake, Start and
 * Update in it, and a tap goes to the last-made active object whose screen rectangle holds the
 * pointer. Register must run before the first load, and the rectangles take Screen's size at build
 * time.
 */
using UnityEngine;

/// <summary>
/// Builds each scene's objects, as the engine's scene files would. Tappable objects get a screen
/// rectangle around where they stand, 64 pixels a unit from the middle of the screen.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent; with no
	/// parent they are world coordinates.
	/// </summary>
	static GameObject Make (string name, float x, float y, GameObject parent = null, float z = 0)
	{
		GameObject o = new GameObject (name);
		o.transform.parent = parent ? parent.transform : null;
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static GameObject Tappable (string name, float x, float y, GameObject parent = null)
	{
		GameObject o = Make (name, x, y, parent);
		// World units become pixels at 64 a unit from the centre, with y growing upwards, and the
		// 96 x 64 box is centred on the object: playbtn at (6, -0.5) on 1280 x 800 gets (976, 336,
		// 96, 64). The box is worked out once, from the position at creation, and later moves do
		// not carry it.
		o.screenRect = new Rect (Screen.width / 2 + o.transform.position.x * 64 - 48, Screen.height / 2 + o.transform.position.y * 64 - 32, 96, 64);
		return o;
	}

	static GameObject Button (string name, float x, float y)
	{
		GameObject o = Tappable (name, x, y);
		o.AddComponent<Onbtnclick> ();
		return o;
	}

	static void Clouds (out GameObject cloudes1, out GameObject cloudes2, out GameObject cloudes3)
	{
		cloudes1 = Make ("cloudes1", 0, 4);
		cloudes2 = Make ("cloudes2", 0, 2);
		cloudes3 = Make ("cloudes3", 0, -4);
		// Each cloud gets a Renderer, whose material offset the host's show command prints.
		foreach (GameObject o in new[] { cloudes1, cloudes2, cloudes3 })
			o.AddComponent<Renderer> ();
	}

	static TextMesh Text (string name, float y)
	{
		return Make (name, 0, y).AddComponent<TextMesh> ();
	}

	static GameObject Camera ()
	{
		// Tagged so Camera.main finds it; at z -10 it stands 10 from objects at z 0, which is the
		// distance the stub's Raycast measures.
		GameObject camera = Make ("Main Camera", 0, 0, null, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	static GUITexture Key (string name, float x, float y)
	{
		// The position is a fraction of the screen, read by GetScreenRect: AccelerationKey at
		// (0.9, 0.1) sits at pixel (1152, 80) on 1280 x 800, with a zero-size inset unless
		// something sets one.
		return Make (name, x, y).AddComponent<GUITexture> ();
	}

	public static void Register ()
	{
		Engine.scenes["Menu"] = () => {
			// The fitted objects come before Menu, so they are fitted before Menu's tweens take their places.
			GameObject aeroplane = Make ("Aeroplane", 0, -1.2f);
			GameObject title = Make ("title", -1, 3);
			title.AddComponent<adjustToScreen> ().ShouldScale = true;
			GameObject playbtn = Button ("playbtn", 6, -0.5f), moregamesbtn = Button ("moregamesbtn", 6, -2);
			moregamesbtn.AddComponent<adjustToScreen> ().scalexy = true;
			Menu menu = Make ("Menu", 0, 0).AddComponent<Menu> ();
			menu.Aeroplane = aeroplane;
			menu.title = title;
			// storebtn and settingsbtn are made after Menu, so their behaviours run after Menu's
			// in each frame.
			menu.storebtn = Button ("storebtn", 6, 2.5f);
			menu.settingsbtn = Button ("settingsbtn", 6, 1);
			menu.playbtn = playbtn;
			menu.moregamesbtn = moregamesbtn;
			Clouds (out menu.cloudes1, out menu.cloudes2, out menu.cloudes3);
		};
		Engine.scenes["Settings"] = () => {
			Settings settings = Make ("Settings", 0, 0).AddComponent<Settings> ();
			settings.homebtn = Button ("homebtn", -4, 0);
			settings.moregamesbtn = Button ("moregamesbtn", 4, 0);
			// The sound button is tappable but gets no Onbtnclick; its SpriteRenderer starts with
			// no sprite, and the two named sprites give the show command a name to print.
			settings.soundbtn = Tappable ("soundbtn", 0, 0);
			settings.soundbtn.AddComponent<mute> ();
			settings.soundbtn.AddComponent<SpriteRenderer> ();
			mute_sprite sprite = settings.soundbtn.AddComponent<mute_sprite> ();
			sprite.sprite1 = new Sprite { name = "soundon" };
			sprite.sprite2 = new Sprite { name = "soundoff" };
			Clouds (out settings.cloudes1, out settings.cloudes2, out settings.cloudes3);
		};
		Engine.scenes["Store"] = () => {
			Store store = Make ("Store", 0, 0).AddComponent<Store> ();
			store.homebtn = Button ("homebtn", -6, 3);
			store.moregamesbtn = Button ("moregamesbtn", 6, 3);
			store.noads = Button ("noadsbtn", -4, 0);
			store.unlockall = Button ("unlockplanesbtn", 0, 0);
			store.unlockall2 = Button ("unlockall2", 4, 0);
			Clouds (out store.cloudes1, out store.cloudes2, out store.cloudes3);
		};
		Engine.scenes["Selectlevel"] = () => {
			Camera ();
			selectlevel picker = Make ("selectlevel", 0, 0).AddComponent<selectlevel> ();
			// The eleven tiles hang under levels: level4 (i = 3) sits at (-2, -1), and level8 (i =
			// 7) at (15, 1) on the second page, whose boxes start at x 1552, past a 1280-wide
			// screen.
			picker.levels = Make ("levels", 0, 0);
			// Six levels a page, in two rows of three; the next page lies 15 to the right.
			for (int i = 0; i < 11; i++)
				Tappable ("level" + (i + 1), i / 6 * 15 + (i % 3 - 1) * 2, i % 6 < 3 ? 1 : -1, picker.levels);
			Button ("arrowleft", -6, 0);
			Button ("arrowright", 6, 0);
			Button ("homebtn", -6, 3);
			Button ("moregamesbtn", 6, 3);
		};
		Engine.scenes["Selectplane"] = () => {
			Camera ();
			selectedBikeData picker = Make ("selectedBikeData", 0, 0).AddComponent<selectedBikeData> ();
			picker.Bikes = Make ("Bikes", 0, 0);
			// One plane a step of 15 up; the arrows move the next one to the middle.
			GameObject[] planes = new GameObject[6];
			// Slot 0 stays empty so planes[i] is flightupg i; flightupg5 stands 60 up, so its box
			// begins at y 4208 on an 800-high screen.
			for (int i = 1; i <= 5; i++)
				planes[i] = Tappable ("flightupg" + i, 0, 15 * (i - 1), picker.Bikes);
			// The locks and labels are children of planes 3 to 5, so each sits at its plane's
			// position plus its offset, as l3 does at (0, 29).
			picker.lockTex3 = Make ("lockTex3", 0, 0, planes[3]);
			picker.lockTex4 = Make ("lockTex4", 0, 0, planes[4]);
			picker.lockTex5 = Make ("lockTex5", 0, 0, planes[5]);
			picker.l3 = Make ("l3", 0, -1, planes[3]);
			picker.l4 = Make ("l4", 0, -1, planes[4]);
			picker.l5 = Make ("l5", 0, -1, planes[5]);
			picker.ShareButton = Button ("sharebtn", 0, -3);
			picker.sharetxt = Make ("sharetxt", 0, -4);
			picker.lvls = Make ("lvls", 0, 4);
			picker.homebtn = Button ("homebtn", -6, 3);
			picker.moregamesbtn = Button ("moregamesbtn", 6, 3);
			picker.arr1 = Button ("arrowlefttsel", -6, 0);
			picker.arr2 = Button ("arrowrighttsel", 6, 0);
		};
		Engine.scenes["Loading"] = () => {
			// Loading's Start asks for the scene named in Loading.levelName; if that is null,
			// nothing is pending and the Loading scene stays.
			Make ("LoadingScreen", 0, 0).AddComponent<GUITexture> ().gameObject.AddComponent<loadingScreen> ();
			Make ("Loading", 0, 0).AddComponent<Loading> ();
		};
		// level1 to level11 all use the same Level builder.
		for (int n = 1; n <= 11; n++)
			Engine.scenes["level" + n] = Level;
		Engine.scenes["Levelcomplete"] = () => {
			Levelcomplete screen = Make ("Levelcomplete", 0, 0).AddComponent<Levelcomplete> ();
			screen.homebtn = Button ("homebtn", -4, -2);
			screen.moregamesbtn = Button ("moregamesbtn", 0, -2);
			screen.nextbtn = Button ("nextbtn", 4, -2);
			screen.lvlScoreTxt = Text ("lvlscore", 1);
			screen.totalScoreTxt = Text ("totalscore", 0);
			Clouds (out screen.cloudes1, out screen.cloudes2, out screen.cloudes3);
		};
		Engine.scenes["Levelfail"] = () => {
			Levelfail screen = Make ("Levelfail", 0, 0).AddComponent<Levelfail> ();
			screen.homebtn = Button ("homebtn", -4, -2);
			screen.moregamesbtn = Button ("moregamesbtn", 0, -2);
			screen.retrybtn = Button ("retrybtn", 4, -2);
			screen.lvlScoreTxt = Text ("lvlscore", 1);
			screen.totalScoreTxt = Text ("totalscore", 0);
			Clouds (out screen.cloudes1, out screen.cloudes2, out screen.cloudes3);
		};
		Engine.scenes["Gamewin"] = () => {
			Gamewin screen = Make ("Gamewin", 0, 0).AddComponent<Gamewin> ();
			screen.homebtn = Button ("homebtn", -4, -2);
			screen.moregamesbtn = Button ("moregamesbtn", 4, -2);
			screen.lvlScoreTxt = Text ("lvlscore", 1);
			screen.totalScoreTxt = Text ("totalscore", 0);
		};
	}

	/// <summary>
	/// A level: the player's plane with its controls and camera mount, the camera, and the on-screen
	/// keys at their places as fractions of the screen.
	/// </summary>
	static void Level ()
	{
		GameObject player = Make ("Player", 0, 0);
		player.tag = "Player";
		player.AddComponent<Rigidbody> ();
		Make ("Controls", 0, 0, player).AddComponent<MobileControls> ();
		// cam is a child of Player, 2 up and 6 behind, so it moves with the plane; CamTarget
		// stands alone at z 5.
		Make ("cam", 0, 2, player, -6);
		Make ("CamTarget", 0, 0, null, 5);
		Camera ().AddComponent<cameranew> ();
		Key ("AccelerationKey", 0.9f, 0.1f);
		Key ("BrakeKey", 0.8f, 0.1f);
		Key ("UpKey", 0.1f, 0.3f);
		Key ("DownKey", 0.1f, 0.1f);
		Key ("LeftKey", 0.02f, 0.2f);
		Key ("RightKey", 0.18f, 0.2f);
		Key ("CamerazoomKey", 0.5f, 0.9f);
		Key ("GearRodKey", 0.88f, 0.5f);
		Key ("GearBox", 0, 0);
		// Only this key gets an inset here: 64 x 64 pixels at (1152, 720) on 1280 x 800, so a tap
		// lands at its centre (1184, 752).
		Key ("moregamesbtn", 0.9f, 0.9f).gameObject.AddComponent<moregamesBtn> ().guiTexture.pixelInset = new Rect (0, 0, 64, 64);
	}
}
