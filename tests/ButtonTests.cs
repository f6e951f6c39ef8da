/*
 * Drives the touch buttons that sit on GUIQuadObj quads through the Scene helpers. Each test
 * builds objects with Make, activates them and steps the host so they can start. It then presses
 * and releases with Touch and reads back pressed state, the quad's alpha, Time.timeScale or the
 * scenes in Host.LoadedLevels. Timed rules are bracketed by running the host just short of a wait
 * and then just past it.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : Scene
{
	[Fact]
	public void FireButtonPressesOnlyWhileActiveAndAllowed()
	{
		GameObject fire = Make("fire", typeof(GUIQuadObj), typeof(ButtonStates));
		fire.active = true;
		Host.Step();
		ButtonStates states = Get<ButtonStates>(fire);
		// Until SetIsActive(true), a touch down is ignored; once pressed the quad shows at alpha
		// 1, and it drops to 0.5 on release.
		Touch(fire, true);
		Assert.False(states.GetIsPressed());
		states.SetIsActive(true);
		Touch(fire, true);
		Assert.True(states.GetIsPressed());
		Assert.Equal(1f, Alpha(fire));
		Touch(fire, false);
		Assert.Equal(0.5f, Alpha(fire));
		states.SetAllowPress(false);
		Touch(fire, true);
		Assert.False(states.GetIsPressed());
		// Presses stay refused for one second: at 0.9 s the touch is still ignored, and after 1.1
		// s in total it registers again.
		states.AvoidAllowPress(1f);
		Host.Run(0.9f);
		Touch(fire, true);
		Assert.False(states.GetIsPressed());
		Host.Run(0.2f);
		Touch(fire, true);
		Assert.True(states.GetIsPressed());
		// Hiding takes alpha to 0, yet the busy state brings it back to 1 while the button is
		// still set invisible.
		states.SetButtonVisible(false);
		Assert.Equal(0f, Alpha(fire));
		states.SetButtonBussy(true);
		Assert.Equal(1f, Alpha(fire));
	}

	[Fact]
	public void QuickTurnHeldWhileTouchedAndOnlyB180StartsAtHalf()
	{
		GameObject turn = Make("b180", typeof(GUIQuadObj), typeof(ButtonStatesB180));
		GameObject copy = Make("b180 copy", typeof(GUIQuadObj), typeof(ButtonStatesB180));
		turn.active = copy.active = true;
		Host.Step();
		// Both objects carry the same component, so only the name b180 can account for the half
		// alpha at start; the copy starts at 1.
		Assert.Equal(0.5f, Alpha(turn));
		Assert.Equal(1f, Alpha(copy));
		Touch(turn, true);
		Assert.True(Get<ButtonStatesB180>(turn).GetIsPressed());
		Touch(turn, false);
		Assert.False(Get<ButtonStatesB180>(turn).GetIsPressed());
	}

	[Fact]
	public void AimFlipsOncePerTouch()
	{
		GameObject aim = Make("aim", typeof(GUIQuadObj), typeof(ButtonStatesAim));
		aim.active = true;
		Host.Step();
		ButtonStatesAim states = Get<ButtonStatesAim>(aim);
		// Two downs without an up flip the aim only once; an up followed by a down flips it back
		// off, at alpha 0.5.
		Touch(aim, true);
		Touch(aim, true);
		Assert.True(states.GetAimState());
		Assert.Equal(1f, Alpha(aim));
		Touch(aim, false);
		Touch(aim, true);
		Assert.False(states.GetAimState());
		Assert.Equal(0.5f, Alpha(aim));
	}

	[Fact]
	public void ReloadLatchesForItsWaitTime()
	{
		GameObject reload = Make("reload", typeof(GUIQuadObj), typeof(ButtonStatesReload));
		ButtonStatesReload states = Get<ButtonStatesReload>(reload);
		// allowReload is set before activation and hideReload is cleared after the first step.
		// With a 0.5 s wait, the press latches after release and holds through 0.4 s even while
		// hidden at alpha 0, then clears by 0.5 s.
		states.allowReload = true;
		reload.active = true;
		Host.Step();
		states.hideReload = false;
		states.SetCustomWaitTime(0.5f);
		Touch(reload, true);
		Touch(reload, false);
		Host.Step();
		Assert.True(states.GetIsPressed());
		Assert.Equal(1f, Alpha(reload));
		states.hideReload = true;
		Host.Run(0.4f);
		Assert.True(states.GetIsPressed());
		Assert.Equal(0f, Alpha(reload));
		Host.Run(0.1f);
		Assert.False(states.GetIsPressed());
	}

	[Fact]
	public void PauseButtonReleaseStopsTime()
	{
		Make("thirdPersonCam", typeof(MouseLookiPhone)).active = true;
		Make("player").active = true;
		GameObject menu = Make("menu", typeof(GUIQuadObj), typeof(ButtonStatesMenu), typeof(ButtonsPauseManager), typeof(zombieManager));
		// The camera and player objects exist before the menu starts. Within 0.04 s the zombie
		// manager has spawned four zombies, and releasing the menu button sets timeScale to 0 and
		// pauses each of them.
		Get<ButtonStatesMenu>(menu).myPauseManager = Get<ButtonsPauseManager>(menu);
		Get<ButtonsPauseManager>(menu).myZombieManager = Get<zombieManager>(menu);
		menu.active = true;
		Host.Run(0.04f);
		Touch(menu, true);
		Touch(menu, false);
		Assert.Equal(0f, Time.timeScale);
		Object[] zombies = Object.FindObjectsOfType(typeof(zombie));
		Assert.Equal(4, zombies.Length);
		Assert.All(zombies, z => Assert.True(((zombie)z).gamePaused));
	}

	[Fact]
	public void SceneButtonsLoadAfterTheirWait()
	{
		GameObject exit = Make("exit", typeof(GUIQuadObj), typeof(ButtonCharacterExitToMainMenu));
		GameObject back = Make("back", typeof(GUIQuadObj), typeof(AudioSource), typeof(ButtonCharacterMenuBack));
		Get<ButtonCharacterExitToMainMenu>(exit).ItIsAnAdditiveScene = true;
		Get<ButtonCharacterMenuBack>(back).sceneToLoad = 7;
		exit.active = back.active = true;
		Host.Step();
		// Touches on an inactive exit button, or on a back button inside its 2 s block, load
		// nothing over 1.5 s.
		Get<ButtonCharacterExitToMainMenu>(exit).SetIsActive(false);
		Get<ButtonCharacterMenuBack>(back).AvoidAllowPress(2f);
		Touch(back, false);
		Touch(exit, false);
		Host.Run(1.5f);
		Assert.Empty(Host.LoadedLevels);
		Get<ButtonCharacterExitToMainMenu>(exit).SetIsActive(true);
		Host.Run(0.6f);
		// With timeScale at 0.5, both loads still land between 1.9 s and 2.1 s, back's 7 first,
		// and timeScale ends at 1. The additive exit adds 2, yet loadedLevel stays 7.
		Time.timeScale = 0.5f;
		Touch(back, true);
		Touch(back, false);
		Touch(exit, true);
		Touch(exit, false);
		Host.Run(1.9f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.2f);
		Assert.Equal(new[] { 7, 2 }, Host.LoadedLevels);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void ExitPromptShowsAndHidesYesNo()
	{
		AudioClip accept = new AudioClip(), menuBack = new AudioClip();
		GameObject open = Make("open", typeof(GUIQuadObj), typeof(AudioSource), typeof(ButtonCharacterExitToMainMenuYN));
		GameObject yes = Make("yes", typeof(GUIQuadObj));
		GameObject no = Make("no", typeof(GUIQuadObj), typeof(AudioSource), typeof(ButtonCharacterExitToMainMenuNO));
		ButtonCharacterExitToMainMenuYN yn = Get<ButtonCharacterExitToMainMenuYN>(open);
		ButtonCharacterExitToMainMenuNO n = Get<ButtonCharacterExitToMainMenuNO>(no);
		yn.yesButton = n.yesButton = yes;
		yn.noButton = n.noButton = no;
		yn.yesButtonGui = n.yesButtonGui = Get<GUIQuadObj>(yes);
		yn.noButtonGui = n.noButtonGui = Get<GUIQuadObj>(no);
		yn.menuBack = menuBack;
		n.menuAccept = accept;
		Get<GUIQuadObj>(yes).Flip = true;
		open.active = true;
		Host.Step();
		Touch(open, true);
		Touch(open, false);
		// Opening plays menuBack, shows yes and no, and unflips yes, which started flipped.
		// Pressing no plays menuAccept, flips both quads and hides both objects.
		Assert.True(open.audio.clip == menuBack && open.audio.isPlaying && yes.active && no.active && !yn.yesButtonGui.Flip);
		Host.Step();
		Touch(no, true);
		Touch(no, false);
		Assert.True(no.audio.clip == accept && no.audio.isPlaying && yn.yesButtonGui.Flip && yn.noButtonGui.Flip);
		Assert.False(yes.active || no.active);
	}

	[Fact]
	public void PickerShowsItsTextImageAndDifficulty()
	{
		GameObject[] images = { Make("t1"), Make("t2"), Make("t3"), Make("t4") };
		GameObject pick = Make("pick", typeof(GUIQuadObj), typeof(AudioSource), typeof(ButtonCharacterMenuImages));
		ButtonCharacterMenuImages picker = Get<ButtonCharacterMenuImages>(pick);
		picker.TextImage1 = images[0];
		picker.TextImage2 = images[1];
		picker.TextImage3 = images[2];
		picker.TextImage4 = images[3];
		picker.gameDifficultyText = Text("difficulty");
		picker.playerTextToShow = 2;
		pick.active = true;
		Host.Step();
		Touch(pick, true);
		// playerTextToShow 2 shows only the second of the four images and sets the Very Hard
		// difficulty text.
		Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(images, i => i.active));
		Assert.Equal("Game difficulty : Very Hard.", picker.gameDifficultyText.text);
	}

	[Fact]
	public void BulletTimeHalvesSpeedOncePerAllow()
	{
		BulletTimeManager bullet = Get<BulletTimeManager>(Make("bullet", typeof(BulletTimeManager)));
		bullet.gameObject.active = true;
		bullet.allow = true;
		// One start halves timeScale for 30 s: it is still 0.5 at 29.9 s and back to 1 by 30.1 s.
		// A second start without setting allow again changes nothing.
		bullet.StartBulletTime();
		Assert.Equal(0.5f, Time.timeScale);
		Host.Run(29.9f);
		Assert.Equal(0.5f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		bullet.StartBulletTime();
		Assert.Equal(1f, Time.timeScale);
	}
}
