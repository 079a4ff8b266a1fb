/*
 * Publishes the scene's paint materials through a static array and keeps the player's and enemy's
 * paint indices in PlayerPrefs, both defaulting to 0.
 */
using UnityEngine;

public class BusPaintManager : SingletonBehaviour<BusPaintManager> {
	
	public Material[] materials;
	public static Material[] carPaints;
	
	public static int myCarPaint
	{
		get
		{
			return PlayerPrefs.GetInt("mcp", 0);
		}
		
		set
		{
			PlayerPrefs.SetInt("mcp", value);
		}
	}
	public static int enemyCarPaint
	{
		get
		{
			return PlayerPrefs.GetInt("ecp", 0);
		}
		
		set
		{
			PlayerPrefs.SetInt("ecp", value);
		}
	}

	void Awake ()
	{
		carPaints = materials;
	}
}
