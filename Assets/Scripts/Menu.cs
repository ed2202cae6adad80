/*
 * Runs the menu screen's frame transitions. On start the two frame halves slide apart. When
 * another script sets the static navigate to a nonzero code, the frames slide shut and the
 * matching scene loads. Awake also seeds default options and a language index on first launch.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	
	public void Awake () {
		MusicPlayingScipt.targetMusicFlag = "menu";
		// An option4 value of 2 mutes this screen's sound effects.
		if (PlayerPrefs.GetInt("option4") == 2) GetComponent<AudioSource>().volume=0;
		string myLang = PlayerPrefs.GetString("language", "en");
		// GetInt returns 0 for a missing key, so this block runs only while option1 has never been
		// saved. If the language string matches none of the prefixes, mylanguage stays unset and
		// later reads as 0.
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
		iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
		iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
		
		JCBridge.LaunchAdInterstitial();
	}
	
	
	public void navigatenow() {
		// Called by iTween when frameRight finishes closing. Codes 1, 2 and 3 load
		// VehicleSelection, Options and Menu; any other code does nothing.
		if (Menu.navigateBackUp == 1) {
			Application.LoadLevel("VehicleSelection");
			Menu.navigateBackUp = 0;
		}
		if (Menu.navigateBackUp == 2) {
			Application.LoadLevel("Options");
			Menu.navigateBackUp = 0;
		}
		if (Menu.navigateBackUp == 3) {
			Application.LoadLevel("Menu");
			Menu.navigateBackUp = 0;
		}
	}
	
	
	
	public void checkNavigationButtons() {
		if (Menu.navigate != 0) {
			// The code is parked in navigateBackUp and navigate is cleared. This way the close
			// animation starts only once, and navigatenow still knows the target.
			Menu.navigateBackUp = Menu.navigate;
			Menu.navigate = 0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f));
		}
	}
	
	
	public void Update() {
		checkNavigationButtons();
		
	}


}
