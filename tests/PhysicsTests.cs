/*
 * Exercises gameplay components through the test host by building inactive objects, wiring or
 * colliding them, activating them, then feeding input and running simulated time. Each test then
 * asserts on positions, energy, effect clones and saved stats. All weapon tests share the
 * camera-aimed bulletManager from Gun, which needs its bone chain and effect objects to exist
 * before it wakes. Touches, axes and buttons stay set across steps until a test changes them.
 */
using System;
using UnityEngine;
using Xunit;

public class PhysicsTests : Scene
{
	static readonly Vector3 From = new Vector3(0, 1, 0);

	/// <summary>
	/// An inactive object with a box collider.
	/// </summary>
	static GameObject Box(string name, string tag, Vector3 at, Vector3 size, params Type[] components)
	{
		// Make returns the object inactive, so the tag, position and collider are all in place
		// before any component wakes; Target is the variant that activates it.
		GameObject go = Make(name, components);
		go.tag = tag;
		go.transform.position = at;
		(go.AddComponent(typeof(BoxCollider)) as BoxCollider).size = size;
		return go;
	}

	static GameObject Target(string name, string tag, Vector3 at, params Type[] components)
	{
		// A 2x2x2 box reaches 1 unit on each side of its centre, which the range test relies on:
		// centred at reach + 0.5 its near face is at reach - 0.5, inside range, while at reach +
		// 1.5 the near face is at reach + 0.5, outside.
		GameObject go = Box(name, tag, at, new Vector3(2, 2, 2), components);
		go.active = true;
		return go;
	}

	/// <summary>
	/// The player standing on the floor, walked by gravity.
	/// </summary>
	static GameObject Walker()
	{
		GameObject man = Make("player", typeof(gravity));
		man.transform.position = From;
		man.active = true;
		return man;
	}

	/// <summary>
	/// The player with the rig's right hand, and a bulletManager with its effects and camera, past GetObjectsRef.
	/// </summary>
	static bulletManager Gun()
	{
		GameObject man = Make("player", typeof(CharacterController));
		Transform bone = man.transform;
		// Adds one child per name under the player, so the last transform created is the right
		// hand at the end of this path.
		foreach (string name in "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand".Split('/'))
		{
			Transform next = new GameObject(name).transform;
			next.parent = bone;
			bone = next;
		}
		man.active = true;
		GameObject go = Make("bullets", typeof(bulletManager), typeof(Camera));
		bulletManager gun = Get<bulletManager>(go);
		gun.mBulletRef = Effect("sparks");
		gun.mBulletBloodRef = Effect("blood");
		gun.mFireRef = Effect("fire");
		gun.mFireRef2 = Effect("fire2");
		gun.mGunShootRef = Effect("muzzle");
		gun.mFireShootRef = Effect("flame");
		gun.mCam = Get<Camera>(go);
		go.active = true;
		Host.Run(0.1f);
		return gun;
	}

	static GameObject Effect(string name)
	{
		GameObject go = new GameObject(name);
		// Tests find the spawned copies of these effects by the "(Clone)" suffix Unity gives
		// instances, such as "blood(Clone)".
		go.AddComponent(typeof(ParticleEmitter));
		return go;
	}

	[Fact]
	public void ShotsHurtZombiesAndBossesAndFireBurnsAKillOnce()
	{
		PlayerPrefs.SetInt("Level Index", 46);
		zombieManager manager = Get<zombieManager>(Make("zombieManager", typeof(zombieManager)));
		manager.gameObject.active = true;
		bulletManager gun = Gun();
		GameObject body = Target("zombie", "zombies", new Vector3(1, 2, 10), typeof(zombie));
		zombie zed = Get<zombie>(body);
		// The third argument is damage: energy starts at 10, as the range test shows, so a
		// 4-damage bullet leaves 6, and the hit also sets playerSpotted.
		gun.ShootBullet(From, 1, 4, false);
		Assert.Equal(6, zed.GetZombieEnergy());
		Assert.True(zed.playerSpotted);
		Assert.Equal(9.5f, GameObject.Find("blood(Clone)").transform.position.z, 3);
		// The first fire hit parents a fire2 clone to the body and turns off its blood splat; the
		// second attaches a fire clone.
		gun.ShootFire(Vector3.zero, 20);
		GameObject burning = GameObject.Find("fire2(Clone)");
		Assert.Equal(body.transform, burning.transform.parent);
		Assert.False(zed.GetZombieCanBloodSplat());
		gun.ShootFire(Vector3.zero, 20);
		Assert.Equal(body.transform, GameObject.Find("fire(Clone)").transform.parent);
		// Six seconds on, the burning effect is unparented with a minimum emission of 5, and
		// SaveStats records a single kill despite two fire hits.
		Host.Run(6);
		Assert.Null(burning.transform.parent);
		Assert.Equal(5, burning.particleEmitter.minEmission);
		manager.SaveStats();
		Assert.Equal(1, PlayerPrefs.GetInt("zombieKilled"));
		// The zombie is hidden so the boss at the same point takes the next bullet; with the last
		// argument true, the same 4 damage leaves it at 6.
		body.active = false;
		boss big = Get<boss>(Target("zbossR", "boss", new Vector3(1, 2, 10), typeof(boss)));
		gun.ShootBullet(From, 1, 4, true);
		Assert.Equal(6, big.GetZombieEnergy());
		Assert.True(big.playerSpotted);
	}

	[Fact]
	public void EachWeaponReachesItsRangeAndEachTagGetsItsEffect()
	{
		bulletManager gun = Gun();
		// Every target is placed along this camera ray from From.
		Vector3 aim = gun.mCam.ScreenPointToRay(new Vector3(270, 185, 0)).direction;
		zombie zed = Get<zombie>(Target("zombie", "zombies", From + aim * 7.5f, typeof(zombie)));
		Action[] shots = { () => gun.ShootChainSaw(From, 1, 1), () => gun.ShootFire(Vector3.zero, 1), () => gun.ShootBullet(From, 1, 1, false) };
		float[] reach = { 6, 25, 180 };
		for (int i = 0; i < 3; i++)
		{
			// Just past reach, the shot must miss: energy stays at 10 - i and no blood or fire
			// clone appears.
			zed.transform.position = From + aim * (reach[i] + 1.5f);
			shots[i]();
			Assert.Equal(10 - i, zed.GetZombieEnergy());
			Assert.Null(GameObject.Find("blood(Clone)") ?? GameObject.Find("fire(Clone)"));
			// Just inside reach, the same shot takes one point, so energy is 7 after the bullet at
			// i = 2.
			zed.transform.position = From + aim * (reach[i] + 0.5f);
			shots[i]();
			Assert.Equal(9 - i, zed.GetZombieEnergy());
			Host.Run(3);
		}
		zed.gameObject.active = false;
		// A zombieBody part is pushed up and forward with no sparks, while an untagged wall at the
		// same spot does get sparks.
		Rigidbody part = Get<Rigidbody>(Target("arm", "zombieBody", From + aim * 10, typeof(Rigidbody)));
		gun.ShootBullet(From, 1, 1, false);
		Assert.True(part.velocity.y > 0 && part.velocity.z > 0);
		Assert.Null(GameObject.Find("sparks(Clone)"));
		part.gameObject.active = false;
		Target("wall", "Untagged", From + aim * 10);
		gun.ShootBullet(From, 1, 1, false);
		Assert.NotNull(GameObject.Find("sparks(Clone)"));
		gun.SetShootingFlame(false);
		Assert.False(GameObject.Find("flame").particleEmitter.emit);
		gun.SetShootingFlame(true);
		Assert.True(GameObject.Find("flame").particleEmitter.emit);
	}

	static void Finger(int id, TouchPhase phase, float x, float y, float dx)
	{
		// Removing the finger's old entry keeps one touch per id, so each call sets that finger's
		// current phase, position and horizontal delta.
		Input.touches.RemoveAll(t => t.fingerId == id);
		Input.touches.Add(new Touch(id, new Vector2(x, y), new Vector2(dx, 0), phase));
	}

	[Fact]
	public void LeftStickWalksAndMovesTheKnobRightSwipeTurnsLiftingStops()
	{
		GameObject knob = Make("bPadStick", typeof(GUIQuadObj), typeof(ButtonStatesStick));
		GameObject man = Make("player", typeof(FPSWalkeriPhone));
		man.transform.position = From;
		GameObject cam = Make("thirdPersonCam", typeof(MouseLookiPhone));
		GameObject pad = Make("sticks", typeof(iPhoneAnalogSticks));
		iPhoneAnalogSticks sticks = Get<iPhoneAnalogSticks>(pad);
		sticks.fpsWalkeriPhone = Get<FPSWalkeriPhone>(man);
		sticks.look2 = Get<MouseLookiPhone>(cam);
		sticks.look2.fpsWalkeriPhone = sticks.fpsWalkeriPhone;
		foreach (GameObject go in new[] { knob, man, cam, pad }) go.active = true;
		// Finger 0 starts at (114, 76) and moves 70 pixels up: the walker goes forward along z
		// only, and the knob sits 53 pixels from its rest point (75, 245).
		Finger(0, TouchPhase.Began, 114, 76, 0);
		Host.Step();
		Finger(0, TouchPhase.Moved, 114, 146, 0);
		Host.Run(0.5f);
		Assert.True(man.transform.position.z > 1);
		Assert.Equal(0, man.transform.position.x, 3);
		Assert.Equal(53, (Get<GUIQuadObj>(knob).Location - new Vector2(75, 245)).magnitude, 3);
		float forward = sticks.fpsWalkeriPhone.GetMoveDirectionSpeed();
		// Moving 40 pixels further leaves the speed unchanged, so speed is capped below this
		// deflection.
		Finger(0, TouchPhase.Moved, 114, 186, 0);
		Host.Step();
		Assert.Equal(forward, sticks.fpsWalkeriPhone.GetMoveDirectionSpeed());
		// Finger 1 at x = 400, moving 10 pixels per frame, turns the player 20 to 30 degrees in
		// 0.2 s.
		Finger(1, TouchPhase.Began, 400, 250, 0);
		Host.Step();
		Finger(1, TouchPhase.Moved, 400, 250, 10);
		Host.Run(0.2f);
		Assert.InRange(man.transform.eulerAngles.y, 20, 30);
		// Finger re-adds entries at the end, so after these two calls finger 0 is at index 0 and
		// RemoveAt(0) drops it; the walker must then stop and the knob return to rest.
		Finger(0, TouchPhase.Ended, 114, 146, 0);
		Finger(1, TouchPhase.Stationary, 400, 250, 0);
		Host.Step();
		Vector3 stop = man.transform.position;
		Input.touches.RemoveAt(0);
		Host.Run(0.2f);
		Assert.Equal(stop, man.transform.position);
		Assert.Equal(new Vector2(75, 245), Get<GUIQuadObj>(knob).Location);
	}

	[Fact]
	public void GravityWalksJumpsOnlyFromTheFloorAndFallsBack()
	{
		GameObject man = Walker();
		// Raised to y = 5 with Jump held, the walker must fall rather than jump while airborne.
		man.transform.position = new Vector3(0, 5, 0);
		Input.SetButton("Jump", true);
		Host.Run(0.2f);
		Assert.True(man.transform.position.y < 5);
		Input.SetButton("Jump", false);
		Input.SetAxis("Vertical", 1);
		Host.Run(1);
		Assert.Equal(1, man.transform.position.y, 4);
		Assert.True(man.transform.position.z > 0.4f);
		// One frame of Jump from the floor lifts it above 1.5 within 0.1 s, and it settles back at
		// 1.
		Input.SetButton("Jump", true);
		Host.Step();
		Input.SetButton("Jump", false);
		Host.Run(0.1f);
		Assert.True(man.transform.position.y > 1.5f);
		Host.Run(1);
		Assert.Equal(1, man.transform.position.y, 4);
	}

	[Fact]
	public void NoGoBackWallMovesToCarPos1AndWarnsWhileThePlayerIsInside()
	{
		// carPos1 sits under a Street object at (0, 1, 4), and within 1.1 s the wall moves there.
		Transform carPos = new GameObject("carPos1").transform;
		carPos.parent = new GameObject("Street").transform;
		carPos.position = new Vector3(0, 1, 4);
		GameObject warning = new GameObject("warning");
		GameObject wall = Box("wall", "Untagged", new Vector3(0, 0, -50), new Vector3(4, 2, 1), typeof(noGoBackWall));
		Get<BoxCollider>(wall).isTrigger = true;
		Get<noGoBackWall>(wall).textObject = warning;
		wall.active = true;
		Walker();
		Host.Run(1.1f);
		Assert.Equal(carPos.position, wall.transform.position);
		Assert.False(warning.active);
		// Walking forward brings the player into the trigger wall and shows the warning, which is
		// hidden again two seconds later.
		Input.SetAxis("Vertical", 1);
		Host.Run(3.2f);
		Assert.True(warning.active);
		Host.Run(2);
		Assert.False(warning.active);
	}

	[Fact]
	public void WalkingIntoTheThemeTriggerStartsItsFightOnce()
	{
		GameObject man = Walker();
		zombieManager manager = Get<zombieManager>(Make("zombieManager", typeof(zombieManager)));
		manager.gameObject.active = true;
		// Walking in starts the horde fight; once the flag is cleared, backing out and walking in
		// again must not restart it.
		GameObject trigger = Box("theme", "triggers", new Vector3(0, 1, 3), new Vector3(4, 2, 1), typeof(themeManager));
		Get<BoxCollider>(trigger).isTrigger = true;
		Get<themeManager>(trigger).myZombieManager = manager;
		trigger.active = true;
		Input.SetAxis("Vertical", 1);
		Host.Run(2.5f);
		Assert.True(manager.GetHordeFight());
		manager.SetHordeFight(false);
		Input.SetAxis("Vertical", -1);
		Host.Run(1.5f);
		Input.SetAxis("Vertical", 1);
		Host.Run(1.5f);
		Assert.False(manager.GetHordeFight());
	}
}
