/*
 * While the menu with id 4 is shown, lowers the crowd volume by one unit per second and, after one
 * second, loads the named scene.
 */
using UnityEngine;

public class LoadingMenu : MonoBehaviour {
	
	float time;
	float timeDelay = 1f;
	
	void Start () {
		time = 0;
	}
	
	void Update () {
		if (MainMenuManager.instance.currentId == 4) {
			time+= Time.deltaTime;
			FadeIn.instance.transform.GetComponent<AudioSource>().volume = Mathf.Clamp01(FadeIn.instance.transform.GetComponent<AudioSource>().volume - Time.deltaTime);
		}
		if(time > timeDelay)
		{
			Application.LoadLevel("scigalka lm");
			time = 0;
		}
	}
}
