/*
 * Keeps one looping background-music source alive across scenes. It starts or stops that source
 * when scripts set targetMusicFlag to "menu" or "game", following the option3 preference (1 on, 2
 * off).
 */
using UnityEngine;

public class MusicPlayingScipt : MonoBehaviour {
	public AudioClip bgMusic;
	private AudioSource backgroundMusic;
	public static string currentMusicFlag;	
	public static string targetMusicFlag;
	public static int isMusicOn;
	public static bool isCreated;
	
	
	
	public void Awake () {
		DontDestroyOnLoad (transform.gameObject);
		if (isCreated == true) Destroy (transform.gameObject);
		isCreated = true;
	}
	
	public void Start () {
			isMusicOn = PlayerPrefs.GetInt("option3");
			backgroundMusic = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
			backgroundMusic.loop = true;
			backgroundMusic.playOnAwake = true;
			backgroundMusic.clip = bgMusic;
			backgroundMusic.volume=0.7f;
			backgroundMusic.pitch = 1;
			backgroundMusic.rolloffMode = AudioRolloffMode.Linear;
	}
	
	public void Update () {
		if (isMusicOn == 1 && currentMusicFlag != targetMusicFlag) {
		if (targetMusicFlag == "menu") backgroundMusic.Play();
		if (targetMusicFlag == "game") backgroundMusic.Stop();
		currentMusicFlag=targetMusicFlag;
		}
		// Clearing currentMusicFlag means that if isMusicOn later becomes 1, the flags differ
		// again and a "menu" target restarts playback.
		if (isMusicOn == 2 && backgroundMusic.isPlaying == true) {
			backgroundMusic.Stop();
			currentMusicFlag = "";
		}
	}
	
}
