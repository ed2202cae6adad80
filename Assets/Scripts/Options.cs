/*
 * Drives the options screen's frame transitions. The frames open in Start. A nonzero
 * Options.navigate closes them and, when frameRight's tween completes, loads Menu (1) or
 * VehicleSelection (2).
 */
using UnityEngine;

public class Options : MonoBehaviour {
	
	public GUITexture frameRight;
	public GUITexture frameLeft;
	public static int navigate;
	public static int navigateBackUp;
	public AudioClip closeSound;
	
	public void Start () {
		if (PlayerPrefs.GetInt("option4") == 2) GetComponent<AudioSource>().volume=0;
		Application.targetFrameRate = 60;
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
		iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.5f));
	}
	
	
	public void navigatenow() {
		// Any navigateBackUp value other than 1 or 2 loads nothing and leaves the value in place.
		if (Options.navigateBackUp == 1) {
			Application.LoadLevel("Menu");
			Options.navigateBackUp = 0;
		}
		if (Options.navigateBackUp == 2) {
			Application.LoadLevel("VehicleSelection");
			Options.navigateBackUp = 0;
		}
	}
	
	
	
	public void checkNavigationButtons() {
		if (Options.navigate != 0) {
			// Copying and then clearing navigate stops the transition from being retriggered on
			// the next frame.
			Options.navigateBackUp = Options.navigate;
			Options.navigate = 0;
			// option4 is read again here, not only at Start, so a sound setting changed on this
			// screen applies to the closing sound: 1 sets full volume and 2 mutes.
			if (PlayerPrefs.GetInt("option4") == 1) GetComponent<AudioSource>().volume=1;
			if (PlayerPrefs.GetInt("option4") == 2) GetComponent<AudioSource>().volume=0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			iTween.MoveTo(frameRight.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f, "oncompletetarget", gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject,iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y,10), "easetype", iTween.EaseType.easeInSine, "time",0.3f));
		}
	}
	
	
	public void Update() {
		checkNavigationButtons();		
	}


}
