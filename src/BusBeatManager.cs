/*
 * Holds one persistent set of looping beat sources, muted on start and on every scene load until
 * another script raises one.
 */
using UnityEngine;

public class BusBeatManager : SingletonBehaviour<BusBeatManager> {

	private static bool created = false;

	public AudioSource[] busBeats;
	public AudioSource cheer;
	public AudioSource boo;

	void Awake()
	{
		boo.playOnAwake = false;
		cheer.playOnAwake = false;
		
		// Later copies destroy themselves, so the first instance survives.
		if(created)
		{
			DestroyImmediate(gameObject);
			return;
		}
		created = true;
		
		DontDestroyOnLoad(gameObject);
		foreach (AudioSource AS in busBeats)
		{
			AS.volume = 0;
			AS.loop = true;
		}
	}
	
	void OnLevelWasLoaded(int level)
	{
		foreach (AudioSource AS in busBeats)
		{
			AS.volume = 0;
			AS.loop = true;
		}
	}
}
