// Plays the scene files' part: builds "menju" and "scigalka lm" with the game's own components and
// their fields set, as Unity loads a scene. Materials and clips are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Anchor 3 is the summary screen; ADHandler and the tests use this id.
	/// </summary>
	public const int summaryScreenId = 3;
	static readonly string[] paintNames = { "Red", "Blue", "Green", "Yellow" };
	/// <summary>
	/// Objects built since the last Build, activated together at its end.
	/// </summary>
	static readonly List<GameObject> toActivate = new List<GameObject>();

	public static void Install()
	{
		Engine.levels = new string[] { "menju", "scigalka lm" };
		Engine.build = Build;
	}

	static void Build(string level)
	{
		// Any level other than "menju" builds the race.
		if(level == "menju")
			Menu();
		else
			Race();
		// Every field is set before the first Awake, as when a scene file loads.
		foreach(GameObject go in toActivate)
			if(go != null) go.SetActive(true);
		toActivate.Clear();
	}

	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Inactive at first, so AddComponent sends no Awake before the fields are set.
		go.SetActive(false);
		go.transform.parent = parent;
		// Objects built with active false, such as CheckForMain, stay off.
		if(active) toActivate.Add(go);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static GameObject Button(string name)
	{
		GameObject go = Obj(name);
		go.AddComponent<BoxCollider>();
		return go;
	}

	static Material Paint(string name)
	{
		Material material = new Material(Shader.Find("Diffuse"));
		material.name = name;
		return material;
	}

	static AudioClip Clip(string name, float seconds)
	{
		// Mono at 44100 Hz, so an 8 second clip holds 352800 samples and its length is the seconds
		// given.
		return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false, false);
	}

	static AudioSource Sound(string name, Transform parent, float seconds)
	{
		AudioSource source = Add<AudioSource>(name, parent);
		source.clip = Clip(name, seconds);
		return source;
	}

	static GameObject Body(string name, Transform parent)
	{
		Renderer body = Add<Renderer>(name, parent);
		body.material = Paint("Blank");
		return body.gameObject;
	}

	static GameObject[] Parts(string name, Transform parent, params int[] prices)
	{
		GameObject[] parts = new GameObject[prices.Length];
		for(int i = 0; i < prices.Length; i++)
		{
			// Names run Spoiler0, Spoiler1 and so on; the price of part i is prices[i].
			parts[i] = Obj(name + i, parent);
			parts[i].AddComponent<PartPrice>().price = prices[i];
		}
		return parts;
	}

	/// <summary>A beat for each paint, cheer and boo; the first copy is kept across loads.</summary>
	static void Beats()
	{
		BusBeatManager beats = Add<BusBeatManager>("BusBeatManager");
		beats.busBeats = new AudioSource[paintNames.Length];
		for(int i = 0; i < paintNames.Length; i++)
			beats.busBeats[i] = Sound(paintNames[i] + "Beat", beats.transform, 8);
		beats.cheer = Sound("Cheer", beats.transform, 2);
		beats.boo = Sound("Boo", beats.transform, 2);
	}

	static CarAddonsEnemy Rival()
	{
		CarAddonsEnemy rival = Add<CarAddonsEnemy>("RivalBus");
		rival.carBody = Body("RivalBody", rival.transform);
		return rival;
	}

	static void Menu()
	{
		BusPaintManager paints = Add<BusPaintManager>("BusPaintManager");
		paints.materials = Array.ConvertAll(paintNames, Paint);
		Beats();
		Add<EpicBeatManager>("EpicBeatManager");
		Add<GameManager>("GameManager");
		GameObject crowd = Obj("Crowd");
		crowd.AddComponent<AudioSource>().loop = true;
		crowd.AddComponent<FadeIn>();
		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MenuMusicManager>().publicAnthems = new AudioClip[] { Clip("AnthemA", 3), Clip("AnthemB", 4), Clip("AnthemC", 5) };

		// Screen anchors: 0 start, 1 coins, 2 garage, 3 summary, 4 loading.
		CameraManager cameras = Add<CameraManager>("MainCamera");
		Camera[] screens = new Camera[5];
		// The list gets the anchors as 4, 3, 2, 1, 0, so list index is 4 minus the id.
		for(int i = 4; i >= 0; i--)
		{
			GameObject anchor = Obj("Screen" + i);
			anchor.transform.position = new Vector3(i * 10, 2, -8);
			anchor.transform.rotation = Quaternion.Euler(new Vector3(10, i * 20, 0));
			CameraMenuParametrs parameters = anchor.AddComponent<CameraMenuParametrs>();
			parameters.id = i;
			// Screen 0 eases at 0.5 and each next one 0.25 faster, so screen 1 is 0.75.
			parameters.speed = 0.5f + i * 0.25f;
			screens[i] = anchor.AddComponent<Camera>();
			cameras.cameras.Add(parameters);
		}
		cameras.summaryScreenId = summaryScreenId;
		// Starts inactive; while it is active the back key quits from any screen.
		cameras.checkForMain = Obj("CheckForMain", null, false);
		cameras.moreGamesButton = Button("MoreGames");
		cameras.moreGamesButton.AddComponent<MoreGamesButton>();
		Add<MainMenuManager>("MainMenuManager");

		GameObject coinButton = Button("CoinButton");
		coinButton.AddComponent<Renderer>();
		coinButton.AddComponent<EarnCoinsButton>();
		GameObject moreGamesStart = Button("MoreGamesStart"), moreGamesSummary = Button("MoreGamesSummary");
		moreGamesStart.AddComponent<MoreGameButton>();
		moreGamesSummary.AddComponent<MoreGameButton>();
		ADHandler ads = Add<ADHandler>("ADHandler");
		ads._moreCoinsButton = coinButton;
		ads._moreGamesButtonStart = moreGamesStart;
		ads._moreGamesButtonSummary = moreGamesSummary;
		ads._guiCameraStart = screens[0];
		ads._guiCameraSummary = screens[summaryScreenId];
		ads._goldText = Add<TextMesh>("GoldText");
		GameObject rewards = Obj("Rewards");
		rewards.AddComponent<EarnCoinsCX>();
		rewards.AddComponent<CacheAndShowAd>();
		rewards.AddComponent<AdReward>()._canUpdate = true;

		Button("Back").AddComponent<BackButton>();
		BackButtonTutorial tutorial = Button("TutorialBack").AddComponent<BackButtonTutorial>();
		tutorial.tutorial1 = Obj("TutorialPage1");
		// Page two starts hidden; the tutorial back button shows it first.
		tutorial.tutorial2 = Obj("TutorialPage2", null, false);

		CarAddons bus = Add<CarAddons>("Bus");
		bus.carBody = Body("BusBody", bus.transform);
		// Part 0 of each kind costs nothing.
		bus.spoilers = Parts("Spoiler", bus.transform, 0, 500, 1200);
		bus.bumpers = Parts("Bumper", bus.transform, 0, 300, 800);
		bus.neons = Parts("Neon", bus.transform, 0, 1000);
		bus.rims = Parts("Rims", bus.transform, 0, 250, 600, 2500);
		CarInMainMenu cars = Add<CarInMainMenu>("CarInMainMenu");
		cars.cars = new CarAddons[] { bus };
		cars.enemy = Rival();
		foreach(ItemType type in Enum.GetValues(typeof(ItemType)))
		{
			// Named "RIMSPrice", "RIMS+", "RIMS-" and so on; Program and the tests find them by
			// these names.
			TextMesh price = Add<TextMesh>(type + "Price");
			foreach(bool next in new bool[] { true, false })
			{
				ItemSelector arrow = Button(type + (next ? "+" : "-")).AddComponent<ItemSelector>();
				arrow.type = type;
				arrow.next = next;
				arrow.car = bus;
				arrow.priceText = price;
			}
		}
		Add<LoadingMenu>("LoadingMenu");
	}

	static void Race()
	{
		GameManager game = Add<GameManager>("GameManager");
		Rigidbody player = Add<Rigidbody>("PlayerBus");
		player.gameObject.AddComponent<Drive>();
		Rigidbody truck = Add<Rigidbody>("CoinTruck");
		// The coin truck stands at z 30; RaceTests measures the rival beat's volume against it.
		truck.position = new Vector3(0, 0, 30);
		game.speed = 10;
		game.playerHP = 100;
		game.playerTransform = player.transform;
		game.coinTruckBehaviour = truck;
		Beats();
		Add<EpicBeatManager>("EpicBeatManager");
		StraightEndlessCamera follow = Add<StraightEndlessCamera>("RaceCamera");
		follow.target = player;
		follow.distance = 6;
		follow.height = 3;
		CinemticCamera cinematic = Add<CinemticCamera>("CinematicCamera");
		cinematic.cameraTarget = player;
		cinematic.height = 2;
		cinematic.distance = 10;
		Rival();
		CarAddonsEnemyCopy copy = Add<CarAddonsEnemyCopy>("RivalBusCopy");
		copy.carBody = Body("RivalCopyBody", copy.transform);
	}
}

/// <summary>
/// What the race would do: drives the player's bus forward at the GameManager's speed.
/// </summary>
public class Drive : MonoBehaviour
{
	void Update()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		// At speed 10 a 60th of a second moves the bus about 0.17.
		body.position = body.position + Vector3.forward * (GameManager.instance.speed * Time.deltaTime);
	}
}
