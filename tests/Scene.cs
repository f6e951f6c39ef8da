using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for a test: a fresh engine, objects made inactive, wired, then activated as a scene loads them.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene() { Host.Reset(); }

	public void Dispose() { Host.Reset(); }

	/// <summary>
	/// An inactive object with these components; wire their fields, then set active to wake them.
	/// </summary>
	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static T Get<T>(GameObject go) where T : Component { return go.GetComponent(typeof(T)) as T; }

	protected static GUIText Text(string name) { return Get<GUIText>(Make(name, typeof(GUIText))); }

	protected static void Touch(GameObject button, bool down) { button.SendMessage(down ? "onGUIDown" : "onGUIUp", new TouchWrapper()); }

	protected static float Alpha(GameObject button) { return Get<GUIQuadObj>(button).Tint.a; }

	/// <summary>
	/// LevelScoresManager with its labels, woken as the level-end scene loads.
	/// </summary>
	protected static LevelScoresManager LevelScores(WebController web)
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
		return scores;
	}
}
