// The host's part for one level scene: makes the objects the scripts look up by name or field, wires them as the
// scene would, feeds a left-stick walk and a right-stick swipe as touches for about 20 seconds, then quits.
// Everything it prints is read off the scene; the game's scripts do the rest (their own log lines show too).
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Objects start inactive so their scripts don't wake while the lines below are still wiring
	/// fields. The loop further down switches them all on together once everything is connected.
	/// </summary>
	static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Gives null when the object has no component of type T.
	/// </summary>
	static T Get<T>(GameObject go) where T : Component { return go.GetComponent(typeof(T)) as T; }

	/// <summary>
	/// Makes a new object under the given parent and returns its transform, so calls can be chained
	/// into a hierarchy.
	/// </summary>
	static Transform Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.transform;
	}

	public static void Main(string[] args)
	{
		Host.Reset();
		// The level comes from the first argument, or 3 when there is none; int.Parse throws if
		// that argument is not a whole number.
		PlayerPrefs.SetInt("Level Index", args.Length > 0 ? int.Parse(args[0]) : 3);

		GameObject player = Make("player", typeof(CharacterController), typeof(player), typeof(FPSWalkeriPhone));
		Transform bone = player.transform;
		// Each name becomes a child of the one made before it, so the chain runs from Bip01 down
		// to the right hand.
		foreach (string name in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand".Split('/'))
			bone = Child(bone, name);
		Child(player.transform, "thirdPersonCamTarget").localPosition = new Vector3(0, 2, 0);

		GameObject cam = Make("thirdPersonCam", typeof(Camera), typeof(MouseLookiPhone), typeof(SmoothFollow));
		Get<MouseLookiPhone>(cam).fpsWalkeriPhone = Get<FPSWalkeriPhone>(player);
		GameObject stick = Make("bPadStick", typeof(GUIQuadObj), typeof(ButtonStatesStick));
		GameObject sticks = Make("sticks", typeof(iPhoneAnalogSticks));
		Get<iPhoneAnalogSticks>(sticks).fpsWalkeriPhone = Get<FPSWalkeriPhone>(player);
		Get<iPhoneAnalogSticks>(sticks).look2 = Get<MouseLookiPhone>(cam);

		GameObject zombies = Make("zombieManager", typeof(zombieManager));
		GameObject trigger = Make("bossHordeTrigger", typeof(BoxCollider), typeof(themeManager));
		trigger.tag = "triggers";
		Get<BoxCollider>(trigger).isTrigger = true;
		Get<BoxCollider>(trigger).size = new Vector3(10, 10, 10);
		Get<themeManager>(trigger).myZombieManager = Get<zombieManager>(zombies);
		GameObject endOfLevel = new GameObject("endOfLevel");
		GameObject builder = Make("streetBuilder", typeof(StreetBuilder));
		Get<StreetBuilder>(builder).endOfLevelTrans = endOfLevel.transform;
		Get<StreetBuilder>(builder).bossHordeTriggerTrans = trigger.transform;

		GameObject warning = new GameObject("noGoBackText");
		GameObject wall = Make("noGoBackWall", typeof(BoxCollider), typeof(noGoBackWall));
		Get<BoxCollider>(wall).isTrigger = true;
		Get<BoxCollider>(wall).size = new Vector3(4, 10, 60);
		Get<noGoBackWall>(wall).textObject = warning;
		GameObject managers = Make("managers", typeof(playerManager), typeof(dayNight));

		// Activation happens in this order after all the wiring above; the scene's objects exist
		// only from this point on.
		foreach (GameObject go in new[] { player, cam, stick, sticks, zombies, trigger, builder, wall, managers }) go.active = true;

		StreetBuilder street = Get<StreetBuilder>(builder);
		Console.WriteLine("== Layout for level " + PlayerPrefs.GetInt("Level Index"));
		Console.WriteLine("barricade on intersection spot " + street.GetRandomStreetBarrage());
		// A street counts as the level's end only when its "right" child sits exactly where
		// IntersectLevelEnd is. Streets that match neither are not printed.
		foreach (string name in new[] { "StreetA", "StreetB" })
			if (GameObject.Find("IntersectLevelEnd").transform.position == GameObject.Find(name).transform.Find("right").position)
				Console.WriteLine("end of level at the far end of " + name + ", end marker at " + endOfLevel.transform.position);
		Console.WriteLine("boss/horde trigger at " + trigger.transform.position);

		// One second is 50 frames of 0.02 s, enough for the scripts' Start and first frames to
		// place the zombies.
		Host.Run(1);
		Console.WriteLine("== Zombies placed");
		foreach (zombie z in UnityEngine.Object.FindObjectsOfType(typeof(zombie)))
			Console.WriteLine(z.name + " at " + z.transform.position);
		Console.WriteLine("== Player at " + player.transform.position + ", heading " + player.transform.eulerAngles.y);

		// Screen points for the two sticks, left on the left half and right on the right half of
		// the screen.
		Vector2 left = new Vector2(114, 76);
		Vector2 right = new Vector2(360, 160);
		// Both touches begin in a frame of their own before any movement is fed.
		Input.touches.Add(new Touch(0, left, Vector2.zero, TouchPhase.Began));
		Input.touches.Add(new Touch(1, right, Vector2.zero, TouchPhase.Began));
		Host.Step();
		// 950 frames of 0.02 s give 19 s of input.
		for (int frame = 0; frame < 950; frame++)
		{
			Vector2 swipe = frame < 50 ? new Vector2(5, 0) : Vector2.zero;
			// The left touch is held 64 px above where it began. It reports that 64 px as its
			// delta only on the first frame; after that it holds still at the same point.
			Input.touches[0] = new Touch(0, left + new Vector2(0, 64), new Vector2(0, frame == 0 ? 64 : 0), TouchPhase.Moved);
			// For the first 50 frames (1 s) the right touch reports a 5 px swipe in x, sitting at
			// 365 instead of 360; after that it is stationary at 360.
			Input.touches[1] = new Touch(1, right + swipe, swipe, frame < 50 ? TouchPhase.Moved : TouchPhase.Stationary);
			Host.Step();
		}
		// Both touches end in one frame. The list is then emptied so later frames see no touches
		// at all.
		Input.touches[0] = new Touch(0, left, Vector2.zero, TouchPhase.Ended);
		Input.touches[1] = new Touch(1, right, Vector2.zero, TouchPhase.Ended);
		Host.Step();
		Input.touches.Clear();
		Host.Run(1);

		// By here 50 + 1 + 950 + 1 + 50 = 1052 frames of 0.02 s have been stepped.
		Console.WriteLine("== After " + Time.time.ToString("F1") + " s: player at " + player.transform.position + ", heading " + player.transform.eulerAngles.y.ToString("F1"));
		Console.WriteLine("knob back at " + Get<GUIQuadObj>(stick).Location + ", no-go-back warning shown: " + warning.active);
		foreach (AudioSource track in UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)))
			Console.WriteLine("music playing: " + track.name + " (" + track.clip.name + ")");
		Application.Quit();
		Console.WriteLine("== Quit: saved Level Index " + PlayerPrefs.GetInt("Level Index"));
	}
}
