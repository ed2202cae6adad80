/*
 * Optionally wipes all saved preferences on wake, then caps the frame rate at 60.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public bool deletePrefs = false;
	public void Awake () {
		if(deletePrefs == true) PlayerPrefs.DeleteAll();
		Application.targetFrameRate = 60;
	}

}
