using System.Collections.Generic;

/// <summary>
/// The player's saved state, kept in PlayerPrefs through SfLibUserData. The chosen parts are
/// indexed by carNo and written back by SavePreferences.
/// </summary>
public class PlayerPreferences
{
	// More than the menu has cars.
	const int carCount = 10;
	const int hiScoreCount = 10;

	public static int[] spoilers, bumpers, neons, rims, carPaints;

	static PlayerPreferences()
	{
		LoadPreferences();
	}

	public static int coins
	{
		get { return SfLibUserData.GetInt("coins", 0); }
		set { SfLibUserData.SetInt("coins", value); }
	}

	/// <summary>
	/// The race sets it at its end, and the score takes its place among the high scores.
	/// </summary>
	public static int lastScore
	{
		get { return SfLibUserData.GetInt("lastScore", 0); }
		set
		{
			SfLibUserData.SetInt("lastScore", value);
			List<int> hiScores = new List<int>(GetHiScores());
			hiScores.Add(value);
			hiScores.Sort((a, b) => b.CompareTo(a));
			for(int i = 0; i < hiScoreCount; i++)
				SfLibUserData.SetInt("hiScore" + i, hiScores[i]);
		}
	}

	/// <summary>
	/// Best first, so [0] is the top score.
	/// </summary>
	public static int[] GetHiScores()
	{
		int[] hiScores = new int[hiScoreCount];
		for(int i = 0; i < hiScoreCount; i++)
			hiScores[i] = SfLibUserData.GetInt("hiScore" + i, 0);
		return hiScores;
	}

	public static void LoadPreferences()
	{
		spoilers = Load("spoilers");
		bumpers = Load("bumpers");
		neons = Load("neons");
		rims = Load("rims");
		carPaints = Load("carPaints");
	}

	static int[] Load(string name)
	{
		int[] parts = new int[carCount];
		for(int i = 0; i < carCount; i++)
			parts[i] = SfLibUserData.GetInt(name + i, 0);
		return parts;
	}

	public static void SavePreferences()
	{
		Save("spoilers", spoilers);
		Save("bumpers", bumpers);
		Save("neons", neons);
		Save("rims", rims);
		Save("carPaints", carPaints);
	}

	static void Save(string name, int[] parts)
	{
		for(int i = 0; i < carCount; i++)
			SfLibUserData.SetInt(name + i, parts[i]);
	}

	/// <summary>
	/// Saved under prefix, car number and index joined, the key that CarAddons' Unlock methods return.
	/// </summary>
	public static bool IsAddonUnlocked(string prefix, int carNo, int n)
	{
		return SfLibUserData.GetInt(prefix + carNo + n, 0) == 1;
	}

	public static void UnlockAddon(string prefix, int carNo, int n)
	{
		SfLibUserData.SetInt(prefix + carNo + n, 1);
	}
}
