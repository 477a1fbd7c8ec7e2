// The start: plays Unity's part for the game's scripts with the engine stand-in in stubs/. It
// opens the Menu scene, then runs frames for the commands read from standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	public static void Main ()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		// Builders must be registered first: Engine.Load looks the name up in Engine.scenes, and
		// an unknown name there throws.
		Scenes.Register ();
		Engine.Load ("Menu");
		string line;
		// Reads commands until standard input ends; each command runs to completion, frames
		// included, before the next is read.
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>Runs one command: tap, drag, key, wait, load, score, screen or show.</summary>
	public static void Do (string line)
	{
		// Runs of spaces count as one, and a blank line does nothing.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string command = words[0], word = words.Length > 1 ? words[1] : "";
		float number = 0;
		// True only when the last word is a number: for drag playbtn 100 it holds 100, and for
		// screen 1024 768 it holds 768, with the width parsed separately.
		bool numbers = words.Length > 1 && float.TryParse (words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (command == "show")
			Show ();
		else if (command == "load" && words.Length == 2) {
			// LoadLevel only marks the scene as pending; this frame builds it at its end, or
			// prints that the name is not registered.
			Application.LoadLevel (word);
			Engine.Frame ();
		} else if (command == "wait" && numbers)
			Wait (number);
		else if (command == "score" && numbers)
			MenuPage.lvlscore = (int)number;
		else if (command == "screen" && words.Length == 3 && numbers && int.TryParse (word, out int width)) {
			// Screen rectangles of tappable objects were worked out when their scene was built, so
			// they keep the old size until a scene loads again; GUITexture rectangles follow at
			// once, being worked out each time they are asked for.
			Screen.width = width;
			Screen.height = (int)number;
		} else if (command == "key" && Enum.TryParse (word, out KeyCode key)) {
			// One frame sees the key as pressed and the next as released; Frame empties both sets
			// after Update, so each state lasts a single frame.
			Input.Key (key, true);
			Engine.Frame ();
			Input.Key (key, false);
			Engine.Frame ();
		} else if (command == "tap" && words.Length == 2 || command == "drag" && words.Length == 3 && numbers) {
			GameObject target = GameObject.Find (word);
			// Fails when no active object has the name, or when it has neither a GUITexture nor a
			// screen rectangle to aim at.
			if (!target || !target.guiTexture && target.screenRect == null) {
				Console.WriteLine (word + ": nothing of that name to tap in " + Engine.scene);
				return;
			}
			// When an object has both, its GUITexture's rectangle is used rather than its screen
			// rectangle.
			Rect rect = target.guiTexture ? target.guiTexture.GetScreenRect () : target.screenRect.Value;
			Input.mousePosition = new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
			// Holding through one frame makes GetMouseButtonDown true for that frame only, which
			// sends OnMouseDown to the topmost object under the pointer; the release frame makes
			// GetMouseButtonUp true.
			Input.mouseHeld = true;
			Engine.Frame ();
			// A drag moves the pointer up over five frames.
			for (int i = 0; command == "drag" && i < 5; i++) {
				// drag playbtn 100 raises the pointer 20 pixels a frame, 100 in all.
				Input.mousePosition.y += number / 5;
				Engine.Frame ();
			}
			Input.mouseHeld = false;
			Engine.Frame ();
		} else
			Console.WriteLine ("unknown command: " + line + " (tap NAME, drag NAME DY, key KEY, wait SECONDS, load SCENE, score N, screen W H, show)");
	}

	static void Wait (float seconds)
	{
		// With deltaTime 0.02, wait 1 runs 50 frames; stopping half a step short keeps rounding in
		// t from adding a 51st.
		for (float t = 0; t < seconds - Time.deltaTime / 2; t += Time.deltaTime)
			Engine.Frame ();
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.scene + " at " + Time.time.ToString ("0.##") + " s, screen " + Screen.width + " x " + Screen.height);
		foreach (GameObject o in Engine.objects) {
			// Objects under an inactive parent are skipped too.
			if (!o.activeInHierarchy)
				continue;
			string line = "  " + o.name + " at " + o.transform.localPosition + " scale " + o.transform.localScale;
			if (o.GetComponent<TextMesh> ())
				line += " text \"" + o.GetComponent<TextMesh> ().text + "\"";
			if (o.GetComponent<SpriteRenderer> ())
				line += " sprite " + o.GetComponent<SpriteRenderer> ().sprite?.name;
			if (o.guiTexture)
				line += " inset " + o.guiTexture.pixelInset;
			if (o.renderer)
				line += " offset " + o.renderer.material.mainTextureOffset;
			// Only a rotation other than the identity (w of 1) is printed.
			if (o.transform.localRotation.w != 1)
				line += " rotation " + o.transform.localRotation;
			Console.WriteLine (line);
		}
		Console.WriteLine ("volume " + AudioListener.volume);
		Console.WriteLine ("saved in " + PlayerPrefs.path + ":");
		// Each saved line is indented, with its tab shown as an equals sign.
		if (File.Exists (PlayerPrefs.path))
			Console.WriteLine ("  " + File.ReadAllText (PlayerPrefs.path).Trim ().Replace ("\n", "\n  ").Replace ('\t', '='));
	}
}
