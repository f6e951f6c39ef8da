/*
 * Checks the pre-logo, logo and loading screens and the player settings, each by activating one
 * component and reading Host.LoadedLevels, Screen.orientation, surviving objects or PlayerPrefs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class FlowTests : Scene
{
	[Fact]
	public void PreLogoLoadsTheLogoScene()
	{
		Make("preLogo", typeof(PreLogo)).active = true;
		Host.Step();
		Assert.Equal(new[] { 11 }, Host.LoadedLevels);
	}

	[Fact]
	public void MutedLogoTurnsLandscapeAndLoadsTheMenuAfterItsTime()
	{
		PlayerPrefs.SetInt("muteMusic", 1);
		Screen.orientation = ScreenOrientation.Portrait;
		Make("logo", typeof(logoScreen)).active = true;
		Host.Step();
		Assert.Equal(ScreenOrientation.Landscape, Screen.orientation);
		// The muted logo hands over to scene 1 between 8.6 s and 8.8 s.
		Host.Run(8.6f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(.2f);
		Assert.Equal(new[] { 1 }, Host.LoadedLevels);
	}

	[Fact]
	public void LoadingDestroysTheMusicAfterAFrameAndLoadsTheLevel()
	{
		foreach (string name in new[] { "bgm", "bgmMainMenu" }) Object.DontDestroyOnLoad(new GameObject(name));
		Make("loading", typeof(loading)).active = true;
		// Loading waits a frame: after one step the kept music objects survive and nothing is
		// loaded; after the second both are gone and scene 3 is recorded.
		Host.Step();
		Assert.NotNull(GameObject.Find("bgm"));
		Assert.Empty(Host.LoadedLevels);
		Host.Step();
		Assert.Null(GameObject.Find("bgm"));
		Assert.Null(GameObject.Find("bgmMainMenu"));
		Assert.Equal(new[] { 3 }, Host.LoadedLevels);
	}

	[Fact]
	public void PlayerSettingsReadSavedValuesAndWriteDefaults()
	{
		PlayerPrefs.SetInt("playerEnergy", 50);
		new GameObject("player");
		GameObject go = Make("playerManager", typeof(playerManager));
		go.active = true;
		Host.Run(.1f);
		// playerEnergy is private, so it is read by reflection; the saved 50 is kept, and missing
		// keys are written with their defaults.
		Assert.Equal(50, typeof(playerManager).GetField("playerEnergy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<playerManager>(go)));
		Assert.Equal(50, PlayerPrefs.GetInt("playerEnergy"));
		Assert.Equal(3, PlayerPrefs.GetInt("playerFiringDamage"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerReloadSpeed"));
		Assert.True(PlayerPrefs.HasKey("playerSpeed"));
	}
}
