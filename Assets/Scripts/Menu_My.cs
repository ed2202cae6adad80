/*
 * Same screen logic as Menu, but driven by its own statics, Menu_My.navigate and navigateBackUp.
 * Language.Update sets navigate to 3 here to reload the "Menu" scene after a language change.
 * Awake seeds options and language on first launch, Start opens the frames, and Update closes them
 * and loads a scene when a code arrives.
 */
using UnityEngine;

public class Menu_My : MonoBehaviour {
	
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	
	public void Awake () {
		MusicPlayingScipt.targetMusicFlag = "menu";
		if (PlayerPrefs.GetInt("option4") == 2) GetComponent<AudioSource>().volume=0;
		string myLang = PlayerPrefs.GetString("language", "en");
		// Runs only on first launch, when option1 reads as the default 0. For example, a stored
		// language of "fr-FR" gives mylanguage 1.
		if (PlayerPrefs.GetInt("option1") == 0) {
			PlayerPrefs.SetInt("option1", 1);
			PlayerPrefs.SetInt("option2", 1);
			PlayerPrefs.SetInt("option3", 1);
			PlayerPrefs.SetInt("option4", 1);
			
			if (myLang.StartsWith("en")) PlayerPrefs.SetInt("mylanguage", 0);
			if (myLang.StartsWith("fr")) PlayerPrefs.SetInt("mylanguage", 1);
			if (myLang.StartsWith("de")) PlayerPrefs.SetInt("mylanguage", 2);
			if (myLang.StartsWith("it")) PlayerPrefs.SetInt("mylanguage", 3);
			if (myLang.StartsWith("es")) PlayerPrefs.SetInt("mylanguage", 4);
			if (myLang.StartsWith("zh")) PlayerPrefs.SetInt("mylanguage", 5);
			if (myLang.StartsWith("ja")) PlayerPrefs.SetInt("mylanguage", 6);
			if (myLang.StartsWith("ar")) PlayerPrefs.SetInt("mylanguage", 7);
		}
	}
	
	
	public void Start () {
		Application.targetFrameRate = 60;
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		// Both targets take frameRight's pixelInset.y. The halves move to x 1 and x -1 over half a
		// second.
		iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
		iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
		
		JCBridge.LaunchAdInterstitial();
	}
	
	
	public void navigatenow() {
		if (Menu_My.navigateBackUp == 1) {
			Application.LoadLevel("VehicleSelection");
			Menu_My.navigateBackUp = 0;
		}
		if (Menu_My.navigateBackUp == 2) {
			Application.LoadLevel("Options");
			Menu_My.navigateBackUp = 0;
		}
		if (Menu_My.navigateBackUp == 3) {
			Application.LoadLevel("Menu");
			Menu_My.navigateBackUp = 0;
		}
	}
	
	
	
	public void checkNavigationButtons() {
		// Polled every frame. Only frameRight's tween carries the oncomplete callback, so
		// navigatenow runs once, after 0.3 seconds.
		if (Menu_My.navigate != 0) {
			Menu_My.navigateBackUp = Menu_My.navigate;
			Menu_My.navigate = 0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f));
		}
	}
	
	
	public void Update() {
		checkNavigationButtons();
		
	}


}
