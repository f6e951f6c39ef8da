/*
 * Runs WebController against a local HighScoreServer. StepUntil steps frames with a 10 ms sleep
 * until a condition holds or a frame cap runs out, which gives the controller's requests real time
 * to finish. The score test checks what is uploaded and the stats sent through Host.ExternalCalls,
 * and the message test checks the text that is shown from the server or left empty when a request
 * fails.
 */
using System;
using System.IO;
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
			// The uploaded fields and the four kongregate.stats.submit calls mirror the stored
			// profile and totals.
			StepUntil(() => server.Submissions.Count > 0);
			var sent = Assert.Single(server.Submissions);
			Assert.Equal("Ann Lee|ann@example.com|12345|6|2|140|9000", string.Join("|", new[] { "name", "email", "zip",
				"totalDaysSurvived", "bossKillCount", "zombieKillCount", "totalMoneyEarned" }.Select(k => sent[k])));
			Assert.Equal(new[] { "daysSurvived=6", "bossKillCount=2", "zombieKillCount=140", "totalMoney=9000" },
				Host.ExternalCalls.Where(c => (string)c[0] == "kongregate.stats.submit").Select(c => c[1] + "=" + c[2]));

			// With this flag set, a second results screen sends nothing: 30 fixed frames pass and
			// the counts stay at one submission and four calls.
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
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Synchronized wraps the log so that writes from any thread are serialized.
		Console.SetOut(TextWriter.Synchronized(log));
		try
		{
			using (HighScoreServer server = new HighScoreServer(0, "Day 2 patch is out!"))
			{
				GUIText shown = Message(Web(server.Url));
				// The second controller uses a port from FreePort, and the test expects its
				// request to fail and its text to stay empty.
				GUIText closed = Message(Web("http://127.0.0.1:" + HighScoreServer.FreePort() + "/"));
				StepUntil(() => shown.text != "" && log.ToString().Contains("Message from developers failed"));
				Host.Step();
				Assert.Equal("Day 2 patch is out!", shown.text);
				Assert.Contains("Message from developers failed", log.ToString());
				Assert.Equal("", closed.text);
			}
		}
		finally { Console.SetOut(console); }
	}

	static GUIText Message(WebController web)
	{
		GameObject go = Make("message", typeof(GUIText), typeof(MessageFromDev));
		Get<MessageFromDev>(go).webController = web;
		go.active = true;
		return Get<GUIText>(go);
	}
}
