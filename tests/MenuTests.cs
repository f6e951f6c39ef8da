/*
 * Checks the menu and score components by setting prefs, wiring GUIText labels made with Text and
 * activating the component. Each test then reads label text, pixel offsets, prefs written back or
 * Host.ExternalCalls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void MainMenuScoresShowPrefsAndWriteDefaults()
	{
		PlayerPrefs.SetInt("maxZombieKilled", 12);
		PlayerPrefs.SetInt("maxBossKilled", 3);
		GameObject menu = Make("scores", typeof(MainMenuScores));
		MainMenuScores scores = Get<MainMenuScores>(menu);
		scores.myExp = Text("exp");
		scores.myLevel = Text("level");
		scores.myMoney = Text("money");
		scores.myZBKilled = Text("killed");
		scores.myWRanking = Text("ranking");
		menu.active = true;
		Host.Step();
		// Saved best kills show as 12 / 3. Absent exp, level, money and ranking show 0 1 0 1, and
		// level and ranking defaults of 1 are written back.
		Assert.Equal("12 / 3", scores.myZBKilled.text);
		Assert.Equal("0 1 0 1", scores.myExp.text + " " + scores.myLevel.text + " " + scores.myMoney.text + " " + scores.myWRanking.text);
		Assert.True(PlayerPrefs.GetInt("maxLevelReached") == 1 && PlayerPrefs.GetInt("worldRanking") == 1);
		Assert.Equal(new Vector2(-192, -192), scores.myZBKilled.pixelOffset);
		Assert.Equal(new Vector2(-96, -102.4f), scores.myMoney.pixelOffset);
		Assert.Equal(new Vector2(-288, -102.4f), scores.myLevel.pixelOffset);
	}

	[Fact]
	public void LevelScoresShowDayKillsRewardAndMoney()
	{
		PlayerPrefs.SetInt("Level Index", 5);
		PlayerPrefs.SetInt("zombieKilled", 7);
		PlayerPrefs.SetInt("bossKilled", 1);
		PlayerPrefs.SetInt("playerIndex", 2);
		PlayerPrefs.SetInt("PlayerReward", 1);
		PlayerPrefs.SetInt("playerMoney", 1234);
		PlayerPrefs.SetInt("Auto Upload", 0);
		LevelScoresManager scores = LevelScores(null);
		// Level Index 5 shows as day 4. PlayerReward 1 puts $30000 in one reward label and leaves
		// the other empty, and with Auto Upload 0 no external call is made.
		Assert.Equal("4 7 1 $1234", scores.myDay.text + " " + scores.myZombies.text + " " + scores.myBosses.text + " " + scores.myTotalMoney.text);
		Assert.Equal("$30000", scores.myAliveReward.text + scores.myNoHitReward.text);
		Assert.Empty(Host.ExternalCalls);
	}

	[Fact]
	public void MoneyLoadsSpendsAndSavesRewards()
	{
		PlayerPrefs.SetInt("playerMoney", 500);
		PlayerPrefs.SetInt("playerExp", 20);
		PlayerPrefs.SetInt("Total Money Earned", 100);
		GameObject go = Make("money", typeof(MoneyExpManager));
		go.active = true;
		MoneyExpManager money = Get<MoneyExpManager>(go);
		// Spending 501 of 500 is refused and 200 is taken, so 300 plus the 30000 reward saves
		// 30300. Total Money Earned gets only the reward, 100 to 30100, and exp totals 5.
		money.RevMoney(501);
		money.RevMoney(200);
		money.AddExp(5);
		money.SaveMoneyExpState(2, false);
		Assert.Equal(30300, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerReward"));
		Assert.Equal(30100, PlayerPrefs.GetInt("Total Money Earned"));
		Assert.Equal(5, PlayerPrefs.GetInt("Total EXP Earned"));
		Assert.Equal(30300, PlayerPrefs.GetInt("maxMoneyEarned"));
	}

	[Fact]
	public void MoneyDemoAndCheatOverridesKeepTotals()
	{
		PlayerPrefs.SetInt("playerMoney", 500);
		PlayerPrefs.SetInt("demoMode", 1);
		Make("demo", typeof(MoneyExpManager)).active = true;
		// Demo mode reports 8000 whatever was saved.
		Assert.Equal(8000, Get<MoneyExpManager>(GameObject.Find("demo")).GetPlayerMoney());
		PlayerPrefs.SetInt("iwhantmoney", 1);
		GameObject go = Make("cheat", typeof(MoneyExpManager));
		go.active = true;
		MoneyExpManager money = Get<MoneyExpManager>(go);
		// The money cheat saves 30005000, leaves PlayerReward at 0 and writes no Total Money
		// Earned.
		money.SaveMoneyExpState(1, true);
		Assert.Equal(30005000, PlayerPrefs.GetInt("playerMoney"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerReward"));
		Assert.False(PlayerPrefs.HasKey("Total Money Earned"));
	}

	[Fact]
	public void ProfileSavesTypedFieldsAndBackRestores()
	{
		PlayerPrefs.SetString("Profile Name", "Ann");
		GameObject go = Make("profile", typeof(AudioSource), typeof(ProfileButtonController));
		ProfileButtonController profile = Get<ProfileButtonController>(go);
		profile.nameText = Text("name");
		profile.emailText = Text("email");
		profile.zipText = Text("zip");
		profile.menuAccept = new AudioClip();
		GameObject[] keys = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			keys[i] = Make("key" + i, typeof(GUIQuadObj), i < 3 ? typeof(ButtonCheatMenuOpenKeyboard) : typeof(ButtonCharacterMenuBack), typeof(AudioSource));
			keys[i].active = true;
		}
		profile.nameButton = Get<ButtonCheatMenuOpenKeyboard>(keys[0]);
		profile.emailButton = Get<ButtonCheatMenuOpenKeyboard>(keys[1]);
		profile.zipButton = Get<ButtonCheatMenuOpenKeyboard>(keys[2]);
		profile.backButton = Get<ButtonCharacterMenuBack>(keys[3]);
		profile.nextButton = Get<ButtonCharacterMenuBack>(keys[4]);
		go.active = true;
		Assert.Equal("Name: Ann", profile.nameText.text);
		Host.Step();
		// Touching the email key plays menuAccept and leaves the button unpressed.
		Touch(keys[1], true);
		Host.Step();
		Assert.True(go.audio.clip == profile.menuAccept && go.audio.isPlaying && !profile.emailButton.GetIsPressed());
		// A click at (200, 230) with ie typed changes nothing until Return is released; then the
		// name saves as Annie.
		Input.Click(new Vector2(200, 230));
		Input.inputString = "ie";
		Host.Step();
		Assert.Equal("Ann", PlayerPrefs.GetString("Profile Name"));
		Input.ReleaseKey(KeyCode.Return);
		Host.Step();
		Assert.Equal("Annie", PlayerPrefs.GetString("Profile Name"));
		Input.Click(new Vector2(200, 180));
		// Typing e@, a newline and x saves the email as e@x within one step.
		Input.inputString = "e@\nx";
		Host.Step();
		Assert.Equal("Saved Email as: e@x", profile.emailText.text);
		// Back restores the saved name to Ann; next then reports Annie as saved.
		Touch(keys[3], true);
		Host.Step();
		Assert.Equal("Ann", PlayerPrefs.GetString("Profile Name"));
		Touch(keys[3], false);
		Touch(keys[4], true);
		Host.Step();
		Assert.Equal("Saved Name as: Annie", profile.nameText.text);
	}

	[Fact]
	public void TipShowsBothTips()
	{
		GameObject go = Make("tip", typeof(RandomTip));
		Get<RandomTip>(go).tipText = Text("tip");
		go.active = true;
		// The tip text holds both tips, from the TIPS heading to the strafe line.
		string tip = Get<RandomTip>(go).tipText.text;
		Assert.StartsWith("TIPS\nDirection:", tip);
		Assert.EndsWith("and strafe left-right.\n", tip);
	}
}
