/*
 * Drives the crowd source: DoFadeIn silences it, and after three seconds in a level it eases back
 * toward 0.7 over roughly five seconds.
 */
using UnityEngine;

public class FadeIn : SingletonBehaviour<FadeIn> {

	AudioSource crowd;
	float vel;

	void Awake ()
	{
		crowd = GetComponent<AudioSource>();
	}

	void Start () {
		crowd.volume = 0.7f;
	}

	public void DoFadeIn ()
	{
		crowd.volume = 0;
	}

	void Update () {
		if (Time.timeSinceLevelLoad > 3)
		crowd.volume = Mathf.SmoothDamp(crowd.volume, 0.7f, ref vel, 5f);
	}
}
