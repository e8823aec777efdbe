// Does the engine's part for this project's one level, and no more: lays out what the level's scene
// holds, runs its frames, 30 a second, takes typed commands and prints what the screen shows.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Level
{
	public PlayerFire fire;
	/// <summary>
	/// Set when a load ends on level 0; the wait command and Main's loop both stop on it.
	/// </summary>
	public bool stopped;
	/// <summary>
	/// Lay never resets it, so game time keeps rising across reloads.
	/// </summary>
	int frames;

	public Level ()
	{
		Time.time = 0;
		Application.loadedLevel = 1;
		Lay ();
	}

	public void Lay ()
	{
		// Also drops every pending Invoke, Destroy and coroutine call, so none of them fires into
		// the new scene.
		Object.NewScene ();
		GUI.screen.Clear ();
		// Tap points and the tests' HUD rectangles are in these pixels.
		Screen.width = 800;
		Screen.height = 480;
		Camera.main = new GameObject ("Main Camera").AddComponent<Camera> ();
		GameObject player = new GameObject ("Player");
		// Raycast skips a collider that holds the ray's origin, so the player's own
		// CharacterController at this point is not hit.
		player.transform.position = Camera.main.transform.position = new Vector3 (0, 1, 0);
		player.AddComponent<AudioSource> ();
		fire = player.AddComponent<PlayerFire> ();
		fire.character = player.AddComponent<CharacterController> ();
		fire.fpcScript = player.AddComponent<FirstPersonControl> ();
		fire.JoystickBG = new GameObject ("JoystickBG");
		fire.JoystickGameObj = new GameObject ("JoystickGameObj");
		fire.touchPad = new GameObject ("touchPad");
		fire.SPlayerProperties = player.AddComponent<PlayerProperties> ();
		fire.SPlayerProperties.GunTT = new GameObject ("GunTT");
		fire.SPlayerProperties.GunTT.AddComponent<Animation> ();
		string[] styles = { "icon", "rounds", "score", "title", "resume", "restart", "menu" };
		fire.guiSkin = new GUISkin { customStyles = Array.ConvertAll (styles, name => new GUIStyle { name = name }) };
		// Each public AudioClip field gets a clip named after it, giving lines such as "sound
		// TTFireSound"; each field ending in "Effect" gets an object of that name for Instantiate
		// to clone.
		foreach (FieldInfo field in typeof(PlayerFire).GetFields ())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue (fire, new AudioClip { name = field.Name });
			else if (field.Name.EndsWith ("Effect"))
				field.SetValue (fire, new GameObject (field.Name));
		// Only wave 0 starts active; GetComponentsInChildren skips inactive objects, so Find and
		// Raycast miss the later waves.
		fire.zombieCollection = new GameObject [20];
		for (int wave = 0; wave < 20; wave++) {
			fire.zombieCollection [wave] = new GameObject ("wave" + wave);
			fire.zombieCollection [wave].SetActive (wave == 0);
			// Even waves hold one zombie and odd ones two: wave 1 has zombie1a at (0, 1, 8) and
			// zombie1b at (2, 1, 9).
			for (int i = 0; i <= wave % 2; i++) {
				GameObject zombie = Place ("zombie" + wave + (char)('a' + i), "Zombie", new Vector3 (2 * i, 1, 8 + i));
				zombie.transform.parent = fire.zombieCollection [wave].transform;
				zombie.AddComponent<Rigidbody> ();
				zombie.AddComponent<Animation> ().AddClip (null, "fallBack");
				zombie.animation.AddClip (null, "fallToFace");
			}
		}
		Place ("Metal", "Metal", new Vector3 (4, 1, 4));
		Place ("Concrete", "Concrete", new Vector3 (-4, 1, 4));
		Place ("Dirt", "Dirt", new Vector3 (0, -2, -3));
		Place ("Health", "Health", new Vector3 (-4, 1, -4));
		fire.Start ();
	}

	/// <summary>
	/// Tagged root object with a CapsuleCollider, which Raycast treats as a sphere of radius 0.5.
	/// </summary>
	GameObject Place (string name, string tag, Vector3 position)
	{
		GameObject placed = new GameObject (name) { tag = tag };
		placed.transform.position = position;
		placed.AddComponent<CapsuleCollider> ();
		return placed;
	}

	public void Frame ()
	{
		// The first frame runs at 1/30 s, and frame 45 at 1.5 s.
		Time.time = ++frames / 30f;
		Object.RunDue ();
		// Only this frame's drawing stays; GUI throws during Update.
		GUI.screen.Clear ();
		GUI.inOnGUI = false;
		fire.Update ();
		GUI.inOnGUI = true;
		fire.OnGUI ();
		Input.touches = new Touch [0];
		Input.keyDown = KeyCode.None;
		// Level 0 stops the example; any other index lays the scene anew.
		if (Application.isLoadingLevel) {
			Application.isLoadingLevel = false;
			stopped = Application.loadedLevel == 0;
			if (stopped)
				Console.WriteLine ("level 0 is the main menu, which is not in this project: the example stops");
			else
				Lay ();
		}
	}

	public void Command (string line)
	{
		string[] words = line.Split (' ');
		switch (words [0]) {
		case "wait":
			// Runs round(S × 30) frames: wait 0.6 gives 18.
			for (int i = (int)Math.Round (float.Parse (words [1]) * 30); i > 0 && !stopped; i--)
				Frame ();
			break;
		case "tap":
			// Y is given from the top and stored from the bottom, as touches are; GUI.Button flips
			// it back, so tap 730 390 tests the GUI point (730, 390).
			Input.touches = new Touch[] { new Touch { position = new Vector2 (float.Parse (words [1]), Screen.height - float.Parse (words [2])) } };
			Frame ();
			break;
		case "key":
			Input.keyDown = (KeyCode)Enum.Parse (typeof(KeyCode), words [1]);
			Frame ();
			break;
		case "look":
			// ViewportPointToRay reads only forward; an unknown name throws, and Main prints the
			// message.
			Camera.main.transform.forward = GameObject.Find (line.Substring (5)).transform.position - Camera.main.transform.position;
			break;
		case "health":
			PlayerProperties.playerHealth = float.Parse (words [1]);
			break;
		default:
			Console.WriteLine ("commands: wait S, tap X Y, key Escape, look NAME, health N");
			break;
		}
	}

	public void Print ()
	{
		Console.WriteLine ("-- screen at " + Time.time.ToString ("F1") + " s");
		foreach (string drawn in GUI.screen)
			Console.WriteLine ("   " + drawn);
		Console.WriteLine ("   controls: FirstPersonControl " + fire.fpcScript.enabled + ", JoystickBG " + fire.JoystickBG.activeSelf
			+ ", JoystickGameObj " + fire.JoystickGameObj.activeSelf + ", touchPad " + fire.touchPad.activeSelf);
	}

	public static void Main ()
	{
		Level level = new Level ();
		string line;
		// A failing command prints its message, and the screen is still printed.
		while (!level.stopped && (line = Console.ReadLine ()) != null) {
			try {
				level.Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
			level.Print ();
		}
		PlayerPrefs.Save ();
	}
}
