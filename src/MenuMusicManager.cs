/*
 * Plays a random anthem on wake; whenever the source stops, Update picks another index excluding
 * the current one and plays it.
 */
using UnityEngine;

public class MenuMusicManager : MonoBehaviour {

	public AudioClip[] publicAnthems;
	[SerializeField]private int currentAnthem;
	static AudioClip[] anthems;
	[SerializeField]
	private AudioSource audioPlayer;
	
	void Awake ()
	{
		audioPlayer = GetComponent<AudioSource>();
		// anthems is static, so every instance shares the list last assigned here.
		anthems = publicAnthems;
		currentAnthem = Random.Range(0, anthems.Length);
		audioPlayer.clip = anthems[currentAnthem];
		audioPlayer.Play();
	}
	
	void Start () {
		
	}

	void Update () {
		if (!audioPlayer.isPlaying)
		{
			currentAnthem = GnatMisc.NextExcluding(GnatMisc.random,anthems.Length, currentAnthem);
			audioPlayer.clip = anthems[currentAnthem];
			audioPlayer.Play();
		}		
	}
}
