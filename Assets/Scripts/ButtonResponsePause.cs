/*
 * A pause toggle: a click opens the pause alert over a black background with a scale-up tween,
 * requests an interstitial ad and sets Monitor.isPaused to 1, and the next click hides both and
 * sets it back to 0. Start records where the alert was placed, parks it off screen and deactivates
 * it after 0.5s through a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ButtonResponsePause : ButtonListener{
	public Transform pauseAlert;
	public Vector3 pauseAlertPosition;
	public Transform blackBg;
	private Vector3 alertScale;
	private RectTransform rt;
	
	public  override void OnStart (){
		blackBg.gameObject.SetActive(false);
		pauseAlertPosition = pauseAlert.position;
		pauseAlert.position = new Vector3(-1000,0,0);
		rt = (RectTransform)gameObject.transform;
		alertScale = pauseAlert.localScale;
		StartCoroutine(disablePause());
	}
	
	public  virtual IEnumerator disablePause (){
		yield return new WaitForSeconds(0.5f);
		pauseAlert.gameObject.SetActive(false);
	}
	
	public  override void OnButtonClicked (){
		// Clicks are ignored once the game is over or while this button is inactive.
		if (!gameObject.activeSelf || GamePlay.gameOver!=0) {
			return;
		}
		if (AudioManager.@delegate!=null) {
			AudioManager.@delegate.playButton();
		}
		if (Monitor.isPaused == 0) {
			pauseAlert.gameObject.SetActive(true);
			blackBg.gameObject.SetActive(true);
			pauseAlert.position = pauseAlertPosition;
			// Starting from zero scale lets the tween grow the alert to the scale recorded in
			// Start.
			pauseAlert.localScale = new Vector3(0,0,0);
			iTween.Stop(pauseAlert.gameObject);
			iTween.ScaleTo(pauseAlert.gameObject,iTween.Hash("scale",alertScale,"time",.65f,"easetype",iTween.EaseType.easeOutBack));
			JCBridge.LaunchAdInterstitial();
			Monitor.isPaused = 1;
		}
		else {
			pauseAlert.gameObject.SetActive(false);
			blackBg.gameObject.SetActive(false);
			// The alert is left at zero scale, so each reopening replays the full grow animation.
			pauseAlert.localScale = new Vector3(0,0,0);
			Monitor.isPaused = 0;
		}
	}
}
