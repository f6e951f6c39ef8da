using System;
using System.Linq;
using System.Threading;
using HighScores;
using UnityEngine;
using Xunit;

public class WebTests : Scene
{
	static void StepUntil(Func<bool> done, int frames = 500)
	{
		for (int i = 0; i < frames && !done(); i++) { Host.Step(); Thread.Sleep(10); }
	}

	static WebController Web(string url)
	{
		WebController web = Get<WebController>(Make("web", typeof(WebController)));
		web.serverURL = url;
		web.gameObject.active = true;
		return web;
	}

	static void LevelScores(WebController web)
	{
		GameObject go = Make("scores", typeof(LevelScoresManager));
		LevelScoresManager scores = Get<LevelScoresManager>(go);
		scores.webController = web;
		scores.myDay = Text("day");
		scores.myZombies = Text("zombies");
		scores.myBosses = Text("bosses");
		scores.myAliveReward = Text("alive");
		scores.myNoHitReward = Text("noHit");
		scores.myTotalMoney = Text("total");
		go.active = true;
	}

	[Fact]
	public void LevelScoresUploadHighScoreUnlessCheating()
	{
		using (HighScoreServer server = new HighScoreServer(0, ""))
		{
			PlayerPrefs.SetInt("Auto Upload", 1);
			PlayerPrefs.SetString("Profile Name", "Ann Lee");
			PlayerPrefs.SetString("Profile Email", "ann@example.com");
			PlayerPrefs.SetString("Profile Zip", "12345");
			PlayerPrefs.SetInt("Total Days Survived", 6);
			PlayerPrefs.SetInt("Boss Kill Count", 2);
			PlayerPrefs.SetInt("Zombie Kill Count", 140);
			PlayerPrefs.SetInt("Total Money Earned", 9000);
			WebController web = Web(server.Url);
			LevelScores(web);
			StepUntil(() => server.Submissions.Count > 0);
			var sent = Assert.Single(server.Submissions);
			Assert.Equal("Ann Lee|ann@example.com|12345|6|2|140|9000", string.Join("|", new[] { "name", "email", "zip",
				"totalDaysSurvived", "bossKillCount", "zombieKillCount", "totalMoneyEarned" }.Select(k => sent[k])));
			Assert.Equal(new[] { "daysSurvived=6", "bossKillCount=2", "zombieKillCount=140", "totalMoney=9000" },
				Host.ExternalCalls.Where(c => (string)c[0] == "kongregate.stats.submit").Select(c => c[1] + "=" + c[2]));

			PlayerPrefs.SetInt("iwhanteverything", 1);
			LevelScores(web);
			StepUntil(() => false, 30);
			Assert.Single(server.Submissions);
			Assert.Equal(4, Host.ExternalCalls.Count);
		}
	}

	[Fact]
	public void MessageFromDevShowsServerMessageOrStaysEmpty()
	{
		using (HighScoreServer server = new HighScoreServer(0, "Day 2 patch is out!"))
		{
			GUIText shown = Message(Web(server.Url));
			GUIText closed = Message(Web("http://127.0.0.1:" + HighScoreServer.FreePort() + "/"));
			StepUntil(() => shown.text != "");
			StepUntil(() => false, 30);
			Assert.Equal("Day 2 patch is out!", shown.text);
			Assert.Equal("", closed.text);
		}
	}

	static GUIText Message(WebController web)
	{
		GameObject go = Make("message", typeof(GUIText), typeof(MessageFromDev));
		Get<MessageFromDev>(go).webController = web;
		go.active = true;
		return Get<GUIText>(go);
	}
}
