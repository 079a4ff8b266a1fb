/*
 * Plays one beat source at a time, chosen by index from BusBeatManager, and fades its volume with
 * the player's distance to the coin truck.
 */
using UnityEngine;
using System.Collections;

public class EpicBeatManager : SingletonBehaviour<EpicBeatManager> {
	
	AudioSource epicBeat;
	float distance;
	
	IEnumerator Start () {
		yield return new WaitForEndOfFrame();
	}
	
	public void SetEpicBeat(int n)
	{
		if (epicBeat != null) epicBeat.Stop();
		epicBeat = BusBeatManager.instance.busBeats[n];
		Debug.Log ("> Playing beat " + BusBeatManager.instance.busBeats[n].name);
		epicBeat.Play();
	}

	public void StopEpicBeat()
	{
		epicBeat.Stop();
	}

	void Update () {
		if (GameManager.instance.coinTruckBehaviour != null && epicBeat != null)
		{
			distance = Vector3.Distance(GameManager.instance.playerTransform.position,GameManager.instance.coinTruckBehaviour.transform.position);
			// InverseLerp(15,0,d) gives full volume at distance 0, half at 7.5 and silence from 15
			// on.
			epicBeat.volume = Mathf.Clamp01(Mathf.InverseLerp(15,0,distance)); 
		}
	}
}
