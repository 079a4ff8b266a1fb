// The start: plays Unity's part for the game's scripts. Loads "menju", runs the commands given on the
// command line (or a short default list) and prints the game's own Debug lines, and after each
// command the state it left. The commands are listed in README.md.
using System;
using System.Linq;
using CoreX;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame at 60 per second, so "frames 60" runs one second of game time.
	/// </summary>
	const float frameTime = 1 / 60f;
	static readonly string[] withArgument = { "frames", "tap", "key", "menu", "reward", "credit", "finish" };

	public static void Main(string[] args)
	{
		// With no arguments a short tour runs: the garage screen, escape back to screen 0, then
		// escape again, which asks to quit.
		if(args.Length == 0)
			args = "frames 30 menu 2 frames 60 key escape frames 30 key escape".Split(' ');
		Scenes.Install();
		Engine.LoadLevel("menju");
		Status("start");
		// The loop ends once the game asks to quit, even with commands left.
		for(int i = 0; i < args.Length && !Application.quitRequested; i++)
		{
			string command = args[i];
			// Commands in withArgument take the next word; as the last word they get an empty
			// argument, which the numeric ones can't parse.
			string arg = Array.IndexOf(withArgument, command) >= 0 && i + 1 < args.Length ? args[++i] : "";
			// Status is printed only after a command that ran.
			if(Run(command, arg))
				Status((command + " " + arg).Trim());
		}
	}

	static bool Unknown(string what, string name)
	{
		Console.WriteLine("no " + what + " " + name);
		return false;
	}

	static bool Run(string command, string arg)
	{
		switch(command)
		{
		case "frames":
			for(int n = int.Parse(arg); n > 0; n--)
				Engine.Frame(frameTime);
			return true;
		case "tap":
			GameObject target = GameObject.Find(arg);
			if(target == null) return Unknown("object named", arg);
			Engine.Tap(target);
			// Tap and key each run one frame, so the status shows the game after it has reacted.
			Engine.Frame(frameTime);
			return true;
		case "key":
			if(arg != "escape") return Unknown("key", arg);
			Engine.PressKey(KeyCode.Escape);
			Engine.Frame(frameTime);
			return true;
		case "menu":
			if(MainMenuManager.instance == null) return Unknown("menu in", Application.loadedLevelName);
			MainMenuManager.instance.ChangeMenu(int.Parse(arg));
			return true;
		case "reward":
			CxApi.Ads.FinishRewardedVideo(int.Parse(arg));
			return true;
		case "credit":
			CxApi.Ads.CreditCurrency(int.Parse(arg));
			return true;
		case "finish":
			// Score and summary flag are set before the reload, which then opens the summary
			// screen as after a race.
			PlayerPreferences.lastScore = int.Parse(arg);
			EventDispatcherMainMenu.summary = 1;
			Engine.LoadLevel("menju");
			return true;
		case "shake":
			if(StraightEndlessCamera.instance == null) return Unknown("race camera in", Application.loadedLevelName);
			StraightEndlessCamera.instance.Shake();
			return true;
		case "wreck":
			GameManager.instance.playerHP = -1;
			return true;
		case "sdk":
			Sdk();
			return true;
		}
		return Unknown("command", command);
	}

	/// <summary>
	/// The SDK facade and the saved settings, read back.
	/// </summary>
	static void Sdk()
	{
		SimpleAPI.CacheAd();
		Debug.Log("ad cached: " + SimpleAPI.IsAdCached());
		SimpleAPI.ShowAd();
		Debug.Log("ad cached after showing: " + SimpleAPI.IsAdCached());
		SimpleAPI.ShowGetMoreGames();
		SfLibUserData.SetConfig("laps", "three");
		// "three" is no number, so GetConfigInt gives its default 3; "rounds" was never set and
		// gives 5.
		Debug.Log("config laps: " + SimpleAPI.GetConfig("laps", "3") + ", as a number: " + SfLibUserData.GetConfigInt("laps", 3) + ", unset: " + SfLibUserData.GetConfigInt("rounds", 5));
		Debug.Log("boot count: " + SimpleAPI.GetBootCount());
		// Sets Application.quitRequested, which stops Main's loop after this command.
		SimpleAPI.QuitGame();
	}

	static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	static void Status(string after)
	{
		bool menu = Application.loadedLevelName == "menju";
		// The cast gives both branches of the conditional one type.
		Component camera = menu ? (Component)CameraManager.instance : StraightEndlessCamera.instance;
		Console.WriteLine("== {0}: level {1} | screen {2} | coins {3} | gold {4} | camera {5} | ads shown {6} | more games {7} | quit asked {8}",
			after, Application.loadedLevelName, menu ? MainMenuManager.instance.currentId.ToString() : "-", PlayerPreferences.coins,
			menu ? Text("GoldText") : "-", camera.transform.position, CxApi.Ads.shown, CxApi.Ads.moreGamesShown, Application.quitRequested ? "yes" : "no");
		BusBeatManager beats = BusBeatManager.instance;
		// enemyCarPaint indexes the beats, one per paint, so it must stay in 0 to 3.
		AudioSource beat = beats.busBeats[BusPaintManager.enemyCarPaint];
		string rival = string.Format("rival paint {0} | beat {1} {2} at {3:F2}", BusPaintManager.enemyCarPaint, beat.name, beat.isPlaying ? "playing" : "stopped", beat.volume);
		if(menu)
		{
			CarAddons bus = GameObject.Find("Bus").GetComponent<CarAddons>();
			int car = bus.carNo;
			// Only types with a non-empty price text are listed, e.g. "RIMS 2.500".
			string prices = string.Join(" ", Enum.GetNames(typeof(ItemType)).Where(t => Text(t + "Price") != "").Select(t => t + " " + Text(t + "Price")));
			Console.WriteLine("   earn coins {0} | pending {1} | music {2} | crowd {3:F2} | cheer {4} | boo {5} | tutorial page {6} | parts {7} {8} {9} {10} paint {11} | saved {12} {13} {14} {15} | price {16} | {17}",
				ADHandler.showEarnCoins ? "on" : "off", PlayerPrefs.GetInt("RewardedAmount"), GameObject.Find("Music").GetComponent<AudioSource>().clip.name,
				GameObject.Find("Crowd").GetComponent<AudioSource>().volume, beats.cheer.isPlaying ? "playing" : "-", beats.boo.isPlaying ? "playing" : "-",
				GameObject.Find("TutorialPage2") != null ? 2 : GameObject.Find("TutorialPage1") != null ? 1 : 0, bus.currentSpoiler, bus.currentBumper, bus.currentNeon, bus.currentRims, bus.currentCarpaint,
				PlayerPreferences.spoilers[car], PlayerPreferences.bumpers[car], PlayerPreferences.neons[car], PlayerPreferences.rims[car], prices == "" ? "-" : prices, rival);
		}
		else
		{
			Console.WriteLine("   timeScale {0} | bus {1} | cinematic camera {2} | player HP {3} | {4}",
				Time.timeScale, GameManager.instance.playerTransform.position, GameObject.Find("CinematicCamera").transform.position, GameManager.instance.playerHP, rival);
		}
	}
}
