/*
 * Tests menu, credits and scenery scripts by activating them in a fresh scene, running simulated
 * time and asserting on GUI offsets, render settings, transforms and console output. Logged
 * captures console output for one run and restores the previous writer even if the run throws, so
 * tests can both silence and inspect logging. The layout checks treat the screen as 480 by 320
 * pixels until the width is set to 600.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ScreenTests : Scene
{
	static string Logged(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); } finally { Console.SetOut(old); }
		return log.ToString();
	}

	static GUIText[] Credits(bool bgm)
	{
		// Reset is needed because one test builds the credits twice, and whether a bgmMainMenu
		// object exists decides which ending the credits reach.
		Host.Reset();
		if (bgm) new GameObject("bgmMainMenu");
		GameObject go = Make("credits", typeof(creditsText));
		creditsText c = Get<creditsText>(go);
		GUIText[] texts = { c.myCreditsText = Text("text"), Text("theEnd") };
		c.myTheEndText = texts[1].gameObject;
		go.active = true;
		// One second in, the text sits at y = -266, with its output swallowed by Logged.
		Logged(() => Host.Run(1));
		Assert.Equal(-266f, texts[0].pixelOffset.y, 2);
		Logged(() => Host.Run(189, 1));
		return texts;
	}

	[Fact]
	public void CreditsScrollThenHoldAndFadeInTheEndAtTheFinalEnding()
	{
		// Without bgmMainMenu the credits hold at 4250 and The End fades in; with it they are back
		// at -290 and The End stays transparent.
		GUIText[] end = Credits(false);
		Assert.Equal(4250f, end[0].pixelOffset.y);
		Assert.True(end[1].font.material.color.a > 1);
		GUIText[] loop = Credits(true);
		Assert.Equal(-290f, loop[0].pixelOffset.y);
		Assert.Equal(0f, loop[1].font.material.color.a);
	}

	[Fact]
	public void TextWindowDragsStiffPastTheTopSpringsBackCoastsAndAutoScrolls()
	{
		GameObject go = Make("window", typeof(StartSkrollin));
		StartSkrollin s = Get<StartSkrollin>(go);
		s.textAssetToDisplay = new TextAsset("text");
		s.gSkin = new GUISkin();
		s.maxScrollSize = 1000; s.scrollMargin = 50; s.touchSpeed = 1; s.coastSpeed = 2; s.marginSpringiness = 100;
		s.autoScrollText = false;
		go.active = true;
		Host.Step();
		// Reads the private izSkrollin flag by reflection as the thumb check.
		Func<bool> thumb = () => (bool)typeof(StartSkrollin).GetField("izSkrollin", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s);
		Action<float> drag = dy => { Input.touches.Add(new Touch(0, new Vector2(100, 100), new Vector2(0, dy), TouchPhase.Moved)); Host.Step(); Input.touches.Clear(); };
		// A drag at y = 20 does not scroll the window, while the drags at y = 100 below do.
		Input.touches.Add(new Touch(0, new Vector2(100, 20), new Vector2(0, -20), TouchPhase.Moved));
		Host.Step();
		Input.touches.Clear();
		Assert.Equal(0f, s.scrollVector);
		// Two 20-pixel drags past the top give 32 rather than 40, so dragging beyond the margin is
		// damped, and three seconds later the spring has returned it to between 0 and 1.
		drag(-20); drag(-20);
		Assert.Equal(32f, s.scrollVector, 3);
		Assert.True(thumb());
		Host.Run(3);
		Assert.InRange(s.scrollVector, 0f, 1f);
		// After a 20-pixel drag back, the text coasts more than 50 further in one second with
		// izSkrollin false; auto scroll then moves it at least 5 more in a second and sets the
		// flag again.
		drag(20);
		float dragged = s.scrollVector;
		Host.Run(1);
		Assert.True(s.scrollVector < dragged - 50);
		Assert.False(thumb());
		float coasted = s.scrollVector;
		s.autoScrollText = true;
		Host.Run(1);
		Assert.True(s.scrollVector < coasted - 5);
		Assert.True(thumb());
	}

	[Fact]
	public void MenuLightingStoresSetsAndRestores()
	{
		RenderSettingsMenuChange r = Get<RenderSettingsMenuChange>(Make("lights", typeof(RenderSettingsMenuChange)));
		// SetRenderSettings greys fog and ambient to .75, keeps this fog alpha of .5 and turns fog
		// off; restoring brings back the stored fog colour and fog, with ambient at .2 grey.
		RenderSettings.fogColor = new Color(.1f, .2f, .3f, .5f);
		r.StoreRenderSettings();
		r.SetRenderSettings();
		Assert.Equal(new Color(.75f, .75f, .75f, .5f), RenderSettings.fogColor);
		Assert.Equal(new Color(.75f, .75f, .75f, 1), RenderSettings.ambientLight);
		Assert.False(RenderSettings.fog);
		r.RestoreRenderSettings();
		Assert.Equal(new Color(.1f, .2f, .3f, .5f), RenderSettings.fogColor);
		Assert.Equal(new Color(.2f, .2f, .2f, 1), RenderSettings.ambientLight);
		Assert.True(RenderSettings.fog);
	}

	[Fact]
	public void PropsSpinBySpeedInDegreesPerSecond()
	{
		GameObject a = Make("a", typeof(Rotate)), b = Make("b", typeof(SimpleRotate));
		// At 90 degrees per second Rotate reaches 90 after one second, while SimpleRotate, left
		// unset, reaches (20, 15, 5) in the same time.
		Get<Rotate>(a).speed = new Vector3(0, 90, 0);
		a.active = b.active = true;
		Host.Run(1);
		Assert.Equal(90f, a.transform.eulerAngles.y, 2);
		Vector3 e = b.transform.localEulerAngles;
		Assert.True((e - new Vector3(20, 15, 5)).magnitude < 1e-3f);
	}

	[Fact]
	public void ConveyorBeltLoopsTheTextureOffsetClip()
	{
		GameObject belt = Make("belt", typeof(conveyorBelt)), ct = Make("ct", typeof(Renderer));
		Get<conveyorBelt>(belt).ct = ct;
		belt.active = ct.active = true;
		// One step is enough for conveyorBelt to give ct a looping clip named test that animates
		// the main texture's y offset, with its second key at 10 s.
		Host.Step();
		Animation anim = Get<Animation>(ct);
		Assert.Equal(WrapMode.Loop, anim.wrapMode);
		Assert.Equal("test", anim.playing);
		var curve = anim.clips["test"].curves[0];
		Assert.Equal(":Material._MainTex.offset.y", curve.Key);
		Assert.Equal(10f, curve.Value.keys[1].time, 3);
	}

	[Fact]
	public void FollowCameraSitsBehindEasesUpAndLooksAtTheTarget()
	{
		GameObject target = new GameObject("thirdPersonCamTarget"), cam = Make("cam", typeof(SmoothFollow));
		new GameObject("player");
		target.transform.position = new Vector3(0, 2, 0);
		// The target faces +x at height 2, so behind is -x: the camera starts at the origin, then
		// rises and settles at (-10, 7, 0), 10 behind and 5 above, facing the target.
		target.transform.eulerAngles = new Vector3(0, 90, 0);
		cam.active = true;
		Host.Step();
		Assert.Equal(Vector3.zero, cam.transform.position);
		Host.Step();
		Assert.InRange(cam.transform.position.y, .1f, 1);
		Host.Run(5);
		Vector3 p = cam.transform.position;
		Assert.True((p - new Vector3(-10, 7, 0)).magnitude < .01f);
		Assert.True(Vector3.Dot(cam.transform.forward, (target.transform.position - p).normalized) > .9999f);
	}

	[Fact]
	public void ShadowDetachesFollowsAtFixedHeightAndStopsWhenTheOwnerGoes()
	{
		GameObject owner = Make("zombie"), sh = Make("shadow", typeof(shadow));
		sh.transform.parent = owner.transform;
		owner.active = sh.active = true;
		// After 0.06 s the shadow has left its owner; it then copies the owner's x and z at height
		// 0.8 and stops following once the owner is destroyed.
		Host.Run(.06f);
		Assert.Null(sh.transform.parent);
		owner.transform.position = new Vector3(5, 2, 6);
		Host.Step();
		Assert.Equal(new Vector3(5, .8f, 6), sh.transform.position);
		Object.Destroy(owner);
		Host.Step();
		owner.transform.position = Vector3.zero;
		Host.Step();
		Assert.Equal(new Vector3(5, .8f, 6), sh.transform.position);
	}

	[Fact]
	public void DayNightSwitchesEveryFiveSeconds()
	{
		// Nothing is logged before five seconds, then NIGHT at five and DAY at ten.
		Make("dayNight", typeof(dayNight)).active = true;
		Assert.Equal("", Logged(() => Host.Run(4.9f)));
		Assert.Equal("NIGHT!!!!", Logged(() => Host.Run(.2f)).Trim());
		Assert.Equal("DAY!!!!", Logged(() => Host.Run(5)).Trim());
	}

	[Fact]
	public void LayoutScriptsPlaceTheirPartsByScreenSize()
	{
		GameObject m1 = Make("m1", typeof(GUIQuadObj), typeof(GUITexture), typeof(menuSetMenuLayout));
		GameObject m2 = Make("m2", typeof(GUIText), typeof(menuSetMenuLayout2));
		GameObject m3 = Make("m3", typeof(GUIText), typeof(menuSetMenuLayout3));
		GameObject m3NoText = Make("m3NoText", typeof(GUIQuadObj), typeof(menuSetMenuLayout3));
		GameObject go = Make("go", typeof(GUIQuadObj), typeof(menuSetMenuLayoutContinue));
		GameObject[] full = { Make("c", typeof(GUITexture), typeof(menuLayoutSelectCharacter)), Make("bg", typeof(GUITexture), typeof(menuLayoutSelectCharacterBackground)) };
		GameObject[] bios = { Make("bio", typeof(GUITexture), typeof(menuLayoutSelectCharacterBio)), Make("bob", typeof(GUITexture), typeof(menuLayoutSelectCharacterBob)) };
		GameObject cheats = Make("cheats", typeof(GUIText), typeof(menuLayoutCheatsInfo));
		GameObject menu = Make("menu", typeof(GUIQuadObj), typeof(gamePlayMenuButton));
		// On the 480 by 320 screen a position scale of (.5, .25) gives (240, 80).
		Get<menuSetMenuLayout>(m1).sizeScale = new Vector2(.5f, .25f);
		Get<menuSetMenuLayout>(m1).positionScale = Get<menuSetMenuLayout2>(m2).positionScale = new Vector2(.5f, .25f);
		Get<menuSetMenuLayout3>(m3).positionScale = new Vector2(1, .5f);
		Get<menuSetMenuLayoutContinue>(go).sizeScale = new Vector2(.5f, .5f);
		foreach (GameObject o in new[] { m1, m2, m3, m3NoText, go, full[0], full[1], bios[0], bios[1], cheats, menu }) o.active = true;
		Host.Step();
		GUIQuadObj q = Get<GUIQuadObj>(m1);
		Assert.Equal(new Vector2(240, 80), q.mLocation);
		Assert.Equal(new Vector2(.5f, .25f), q.mScale);
		Assert.Equal(new Rect(.5f, .25f, 240, 80), Get<GUITexture>(m1).pixelInset);
		Assert.Equal(new Vector2(240, 80), Get<GUIText>(m2).pixelOffset);
		Assert.Equal(new Vector2(-481, -240), Get<GUIText>(m3).pixelOffset);
		Assert.Equal(new Vector2(240, 380), Get<GUIQuadObj>(go).mLocation);
		foreach (GameObject o in full) Assert.Equal(new Rect(0, 0, 480, 320), Get<GUITexture>(o).pixelInset);
		foreach (GameObject o in bios) Assert.Equal(new Rect(264, 48, 192, 192), Get<GUITexture>(o).pixelInset);
		Assert.Equal(new Vector2(-192, -192), Get<GUIText>(cheats).pixelOffset);
		Assert.EndsWith("AutoUpload OFF.", Get<GUIText>(cheats).text);
		Assert.Equal(new Vector2(33.6f, 0), Get<GUIQuadObj>(menu).mLocation);
		Assert.Equal(new Vector2(.45f, .45f), Get<GUIQuadObj>(menu).mScale);
		// narrow wakes before the width becomes 600 and wide after, so their x positions differ: 0
		// against -30.
		GameObject narrow = Make("narrow", typeof(GUIQuadObj), typeof(characterImagesMove));
		narrow.active = true;
		Screen.width = 600;
		GameObject wide = Make("wide", typeof(GUIQuadObj), typeof(characterImagesMove));
		wide.active = true;
		Assert.Equal(0f, Get<GUIQuadObj>(narrow).mLocation.x);
		Assert.Equal(-30f, Get<GUIQuadObj>(wide).mLocation.x);
	}

	[Fact]
	public void RendererListingLogsEachActiveRendererAndText()
	{
		GameObject root = Make("root", typeof(Renderer), typeof(OnlyDisplayOnMobile));
		Make("a", typeof(Renderer), typeof(GUIText)).transform.parent = root.transform;
		Make("b", typeof(GUIText)).transform.parent = root.transform;
		root.transform.Find("a").gameObject.active = true;
		root.active = true;
		// Only the active objects root and a are listed, starting with the ENABLED line and four
		// lines in all.
		string[] lines = Logged(() => Host.Step()).Trim().Split('\n');
		Assert.Equal("ENABLED:True", lines[0].Trim());
		Assert.Equal(4, lines.Length);
	}

	[Fact]
	public void InertPartsLoadAndRun()
	{
		// Each of these scripts, paired with a GUIQuadObj, must load and run for a tenth of a
		// second and still be found.
		Type[] inert = { typeof(weapon), typeof(prop), typeof(buttonBasedFPS), typeof(gamePlayDPad), typeof(gamePlayDPadStick), typeof(ButtonStatesBPad) };
		foreach (Type t in inert) Make(t.Name, typeof(GUIQuadObj), t).active = true;
		Host.Run(.1f);
		foreach (Type t in inert) Assert.NotNull(Object.FindObjectOfType(t));
	}
}
