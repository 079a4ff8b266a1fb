using System.Reflection;
using CoreX;
using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and the game's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part as the example does: each test starts from an empty scene with "menju" loaded.
/// </summary>
public static class Host
{
	public static void Start(bool fill = true)
	{
		Engine.Reset();
		typeof(BusBeatManager).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		ADHandler.showEarnCoins = true;
		EventDispatcherMainMenu.summary = 0;
		PlayerPreferences.LoadPreferences();
		CxApi.Ads.fill = fill;
		Scenes.Install();
		Engine.LoadLevel("menju");
		Frames(1);
	}

	/// <summary>Through the loading screen into the race, stopping before the race's first frame.</summary>
	public static void Race()
	{
		Start();
		MainMenuManager.instance.ChangeMenu(4);
		while(Application.loadedLevelName != "scigalka lm")
			Frames(1);
	}

	/// <summary>What the race does at its end, as the example's finish command.</summary>
	public static void Finish(int score)
	{
		PlayerPreferences.lastScore = score;
		EventDispatcherMainMenu.summary = 1;
		Engine.LoadLevel("menju");
		Frames(1);
	}

	public static void Frames(int n)
	{
		for(; n > 0; n--)
			Engine.Frame(1 / 60f);
	}

	public static void Tap(string name)
	{
		Engine.Tap(GameObject.Find(name));
		Frames(1);
	}

	public static void BackKey()
	{
		Engine.PressKey(KeyCode.Escape);
		Frames(1);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
