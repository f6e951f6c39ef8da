/*
 * Builds level pieces with the Scene helpers and checks street layout, zombie spawning and kill
 * stats, level music and the character menu. Street and Level write Level Index before activating
 * their components, so each build starts from that index. Tracks and Layout snapshot every
 * AudioSource clip name and every Transform name and position, so whole scenes can be compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
	static Transform Find(string name) { return GameObject.Find(name).transform; }

	static string[] Tracks() { return Object.FindObjectsOfType(typeof(AudioSource)).Select(a => ((AudioSource)a).clip.name).ToArray(); }

	/// <summary>
	/// Joined in the order FindObjectsOfType returns them, so two builds compare as one string.
	/// </summary>
	static string Layout() { return string.Join(";", Object.FindObjectsOfType(typeof(Transform)).Select(t => t.name + ((Transform)t).position)); }

	static StreetBuilder Street(int level)
	{
		PlayerPrefs.SetInt("Level Index", level);
		GameObject go = Make("streetBuilder", typeof(StreetBuilder));
		StreetBuilder builder = Get<StreetBuilder>(go);
		builder.endOfLevelTrans = new GameObject("endOfLevel").transform;
		builder.bossHordeTriggerTrans = new GameObject("trigger").transform;
		go.active = true;
		return builder;
	}

	[Fact]
	public void StreetBuilderLaysOutTheLevelByItsIndex()
	{
		for (int level = 1; level <= 6; level++)
		{
			Host.Reset();
			StreetBuilder builder = Street(level);
			foreach (string piece in new[] { "StreetA", "StreetB", "StreetEmpty1", "IntersectA1", "IntersectLevelEnd", "IntersectCrater1", "Barrage1" })
				Assert.NotEqual(new Vector3(-4000, 0, -4000), Find(piece).position);
			// The barrage and the empty street both sit at the intersection spot numbered by
			// GetRandomStreetBarrage.
			Vector3 spot = Find("IntersectA1").Find("spot" + builder.GetRandomStreetBarrage()).position;
			Assert.Equal(spot, Find("Barrage1").position);
			Assert.Equal(spot, Find("StreetEmpty1").position);
			Transform end = Find("IntersectLevelEnd");
			Assert.Same(end.Find("endOfLevelHelper"), builder.endOfLevelTrans.parent);
			Transform toEnd = new[] { Find("StreetA"), Find("StreetB") }.Single(s => s.Find("right").position == end.position);
			// The boss trigger lands on carPos2 to carPos6 (Range(2, 5) yields 2 to 6) of
			// whichever street's right end meets the level end.
			Assert.Contains(builder.bossHordeTriggerTrans.position, Enumerable.Range(2, 5).Select(c => toEnd.Find("carPos" + c).position));
			Transform[] buildings = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name.Contains("p(Clone)")).ToArray();
			foreach (string name in new[] { "Street", "StreetA", "StreetB" })
			{
				// Buildings are the transforms whose names contain p(Clone), taken in each
				// street's local space within x -10 to 210 and z within 30. At least three must
				// stand beyond z 10 and three beyond z -10.
				Vector3[] local = buildings.Select(b => Find(name).InverseTransformPoint(b.position)).Where(p => p.x > -10 && p.x < 210 && Mathf.Abs(p.z) < 30).ToArray();
				Assert.True(local.Count(p => p.z > 10) >= 3 && local.Count(p => p.z < -10) >= 3, name + " level " + level);
				// GetComponentsInChildren counts the transform itself, so 2 means exactly one
				// object under carPos8, and likewise under streetCraterItem1.
				Assert.Equal(2, Find(name).Find("carPos8").GetComponentsInChildren(typeof(Transform)).Length);
			}
			Assert.Equal(2, Find("IntersectCrater1").Find("streetCraterItem1").GetComponentsInChildren(typeof(Transform)).Length);
		}
		// The last loop pass built level 6, so a fresh level 6 must match it exactly, while level
		// 5 must differ.
		string layout = Layout();
		Host.Reset();
		Street(6);
		Assert.Equal(layout, Layout());
		Host.Reset();
		Street(5);
		Assert.NotEqual(layout, Layout());
		// Quit writes back 5, the level last built, over the 9 set just before, and it loads no
		// scene.
		PlayerPrefs.SetInt("Level Index", 9);
		Application.Quit();
		Assert.Equal(5, PlayerPrefs.GetInt("Level Index"));
		Assert.Empty(Host.LoadedLevels);
	}

	[Fact]
	public void DemoPastLevelTwoAndLevelsPast46LoadOtherScenes()
	{
		PlayerPrefs.SetInt("demoMode", 1);
		Street(3);
		// In demo mode, level 3 sends play to scene 1; level 47 goes to scene 5.
		Assert.Equal(new[] { 1 }, Host.LoadedLevels);
		Host.Reset();
		Street(47);
		Assert.Equal(new[] { 5 }, Host.LoadedLevels);
	}

	[Fact]
	public void ZombieManagerSpawnsAlertsPausesAndCountsKills()
	{
		PlayerPrefs.SetInt("zombieKilled", 2);
		PlayerPrefs.SetInt("Zombie Kill Count", 10);
		PlayerPrefs.SetInt("maxZombieKilled", 5);
		GameObject player = Make("player");
		player.transform.position = new Vector3(10, 1, 30);
		player.active = true;
		zombieManager manager = Get<zombieManager>(Make("zombieManager", typeof(zombieManager)));
		manager.gameObject.active = true;
		Host.Run(0.04f);
		zombie[] zombies = Object.FindObjectsOfType(typeof(zombie)).Cast<zombie>().ToArray();
		// Within 0.04 s, four zombies appear inside x 145 to 159 and z -55 to 55, at height 22,
		// tagged zombies.
		Assert.Equal(4, zombies.Length);
		foreach (zombie z in zombies)
		{
			Vector3 p = z.transform.position;
			Assert.True(p.x >= 145 && p.x <= 159 && p.y == 22 && p.z >= -55 && p.z <= 55 && z.tag == "zombies", p.ToString());
		}
		manager.zombieAlertThemAll = true;
		Host.Run(0.5f);
		// The alert reaches every zombie within 0.5 s, and a zombie cleared afterwards stays
		// cleared.
		Assert.True(zombies.All(z => z.playerSpotted && z.zombieAlertThemAll));
		zombies[0].playerSpotted = false;
		Host.Run(0.5f);
		Assert.False(zombies[0].playerSpotted);
		manager.StartCoroutine(manager.InstantiateBoss());
		// The boss appears between 1.9 s and 2.1 s after InstantiateBoss starts.
		Host.Run(1.9f);
		Assert.Null(Object.FindObjectOfType(typeof(boss)));
		Host.Run(0.2f);
		boss theBoss = (boss)Object.FindObjectOfType(typeof(boss));
		Assert.Equal("boss", theBoss.tag);
		manager.PauseAllZombies();
		Assert.True(zombies.All(z => z.gamePaused) && theBoss.gamePaused);
		manager.UnPauseAllZombies();
		Assert.False(zombies.Any(z => z.gamePaused) || theBoss.gamePaused);
		// Two hits on one zombie and one on the boss, then three saves, the last with iamgod set,
		// count each kill once. zombieKilled goes from 2 to 3, Zombie Kill Count from 10 to 11,
		// and both boss counts from 0 to 1; maxZombieKilled stays 5.
		zombies[0].DamageZombie(10);
		zombies[0].DamageZombie(10);
		theBoss.DamageZombie(10);
		manager.SaveStats();
		manager.SaveStats();
		PlayerPrefs.SetInt("iamgod", 1);
		manager.SaveStats();
		string[] keys = { "zombieKilled", "bossKilled", "Zombie Kill Count", "Boss Kill Count", "maxZombieKilled", "maxBossKilled" };
		Assert.Equal(new[] { 3, 1, 11, 1, 5, 1 }, keys.Select(k => PlayerPrefs.GetInt(k)));

		Host.Reset();
		PlayerPrefs.SetInt("Level Index", 46);
		Make("player").active = true;
		manager = Get<zombieManager>(Make("zombieManager", typeof(zombieManager)));
		manager.gameObject.active = true;
		Host.Run(1);
		manager.PauseAllZombies();
		Assert.Null(Object.FindObjectOfType(typeof(zombie)));
	}

	static themeManager Level(int level)
	{
		PlayerPrefs.SetInt("Level Index", level);
		Make("player", typeof(BoxCollider)).active = true;
		GameObject zombies = Make("zombieManager", typeof(zombieManager));
		GameObject trigger = Make("bossHordeTrigger", typeof(BoxCollider), typeof(themeManager));
		Get<themeManager>(trigger).myZombieManager = Get<zombieManager>(zombies);
		zombies.active = true;
		trigger.active = true;
		return Get<themeManager>(trigger);
	}

	static void Enter(themeManager theme)
	{
		// Sends OnTriggerEnter straight to the trigger with the player's collider, then runs 0.1 s
		// for it to act.
		theme.SendMessage("OnTriggerEnter", Get<BoxCollider>(GameObject.Find("player")));
		Host.Run(0.1f);
	}

	static void Mute()
	{
		// A released button lasts one frame, so one step lets the theme see a single Mute toggle.
		Input.ReleaseButton("Mute");
		Host.Step();
	}

	[Fact]
	public void ThemeManagerPlaysByDayOrNightAndStartsTheFights()
	{
		PlayerPrefs.SetInt("muteMusic", 1);
		themeManager theme = Level(4);
		// Muted at start, Mute toggles ambient1 on and off. Entering the trigger while muted plays
		// nothing, but unmuting afterwards brings bossFight, and a boss exists 2 s later.
		Assert.Empty(Tracks());
		Mute();
		Assert.Equal(new[] { "ambient1" }, Tracks());
		Mute();
		Assert.Empty(Tracks());
		Enter(theme);
		Assert.Empty(Tracks());
		Mute();
		Assert.Equal(new[] { "bossFight" }, Tracks());
		Host.Run(2);
		Assert.NotNull(Object.FindObjectOfType(typeof(boss)));
		theme.StartCoroutine(theme.playGameOver());
		Host.Run(2.1f);
		Assert.Equal(new[] { "gameOver" }, Tracks());

		Host.Reset();
		theme = Level(3);
		zombieManager manager = theme.myZombieManager;
		Assert.Equal(new[] { "ambient2" }, Tracks());
		Enter(theme);
		// On level 3 the trigger starts a horde fight instead, which holds through Run(74.5, 0.5)
		// and is over a second later, back on ambient2.
		Assert.Equal(new[] { "hordeFight" }, Tracks());
		Host.Run(74.5f, 0.5f);
		Assert.True(manager.GetHordeFight());
		Host.Run(1);
		Assert.False(manager.GetHordeFight());
		Assert.Equal(new[] { "ambient2" }, Tracks());
		theme.StartCoroutine(theme.SpawnBoss());
		Host.Run(2.1f);
		Assert.Equal(new[] { "bossFight" }, Tracks());
		// SpawnBoss adds a second boss and bossFight; pausing reaches the bosses, and
		// StopBossFight(1) clears zombieBigFight and restores ambient2 within 1.1 s.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(boss)).Length);
		manager.PauseAllZombies();
		Assert.All(Object.FindObjectsOfType(typeof(boss)), b => Assert.True(((boss)b).gamePaused));
		manager.zombieBigFight = true;
		theme.StartCoroutine(theme.StopBossFight(1));
		Host.Run(1.1f);
		Assert.False(manager.zombieBigFight);
		Assert.Equal(new[] { "ambient2" }, Tracks());
	}

	[Fact]
	public void LogoScreenKeepsTheMenuThemeAcrossTheLevelLoadUnlessMuted()
	{
		Make("logo", typeof(logoScreen)).active = true;
		// After 8.8 s scene 1 is recorded, the logo is gone, and bgmMainMenu survives playing
		// mainTheme; when muted, no track plays.
		Host.Run(8.8f);
		Assert.Equal(new[] { 1 }, Host.LoadedLevels);
		Assert.Null(GameObject.Find("logo"));
		Assert.Equal("mainTheme", Get<AudioSource>(GameObject.Find("bgmMainMenu")).clip.name);
		Host.Reset();
		PlayerPrefs.SetInt("muteMusic", 1);
		Make("logo", typeof(logoScreen)).active = true;
		Host.Step();
		Assert.Empty(Tracks());
	}

	[Fact]
	public void CharacterMenuShowsTheBioAndStatsOfEachCharacter()
	{
		string[] bios = { "samBio", "bobBio", "johnBio", "evaBio" };
		string[] ratings = { "9/10 3/10 2/10", "6/10 4/10 4/10", "3/10 9/10 2/10", "2/10 2/10 10/10" };
		// For each of the four characters, the matching bio clone sits under bioSwitch on layer 8,
		// and the labels show money, full energy and that character's three ratings.
		for (int index = 0; index < 4; index++)
		{
			Host.Reset();
			PlayerPrefs.SetInt("playerIndex", index);
			PlayerPrefs.SetInt("playerMoney", 1234);
			PlayerPrefs.SetInt("playerEnergy", 120);
			Make("player", typeof(player)).active = true;
			GameObject menu = Make("menu", typeof(MoneyExpManager), typeof(PlayerMenuCharacterTexts), typeof(PlayerMenuInfoUpdater));
			PlayerMenuCharacterTexts texts = Get<PlayerMenuCharacterTexts>(menu);
			GUIText[] labels = { texts.moneyText = Text("money"), texts.energyText = Text("energy"), texts.firingText = Text("firing"), texts.stealthText = Text("stealth"), texts.healingText = Text("healing") };
			texts.moneyExperienceRef = Get<MoneyExpManager>(menu);
			texts.bioTextureSwitchTrans = new GameObject("bioSwitch").transform;
			Get<PlayerMenuInfoUpdater>(menu).PlayerMCTexts = texts;
			menu.active = true;
			GameObject bio = GameObject.Find(bios[index] + "(Clone)");
			Assert.Same(texts.bioTextureSwitchTrans, bio.transform.parent);
			Assert.Equal(8, bio.layer);
			Get<PlayerMenuInfoUpdater>(menu).UpdatePlayerCharacterMenu();
			Assert.Equal("$1234 120/120 " + ratings[index], string.Join(" ", labels.Select(l => l.text)));
		}
	}
}
