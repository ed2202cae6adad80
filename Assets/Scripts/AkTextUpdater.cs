/*
 * Shows one game counter, chosen by `number`, in a UI Text: each frame it compares the label with
 * the counter's string form and rewrites it only when they differ. Values come from
 * GamePlay.@delegate, CoinManager statics and Monitor's response strings. For numbers 2 and 3 each
 * change also pulses the label through iTween, shrinking it to 95% and then restoring it through
 * the oncomplete callback scaleActual. Start has to run first, because it caches the Text
 * component and the original scale.
 */
using UnityEngine;
	
[System.Serializable]
public class AkTextUpdater : MonoBehaviour{
	public int number;
	private UnityEngine.UI.Text textComponent;
	private int fadeFlag;
	private Vector3 ActualScale;

	public AkTextUpdater () {
	}

	public  virtual void Start (){
		textComponent = ((UnityEngine.UI.Text)gameObject.GetComponent(typeof(UnityEngine.UI.Text)));
		ActualScale = gameObject.transform.localScale;
		fadeFlag = -1;
		// Number 1000 gets fixed text once; no branch in Update matches 1000, so that text stays.
		if (number == 1000) {
			textComponent.text = "Select it";
		}
	}
	
	public  virtual void Update (){
		// The string comparison avoids reassigning the text every frame; for numbers 2 and 3 it
		// also makes the pulse fire only when the count actually changes.
		if (number == 1 && textComponent.text != "" + GamePlay.@delegate.distanceInMeters) {
			textComponent.text = "" + GamePlay.@delegate.distanceInMeters;
		}
		if (number == 2 && textComponent.text != "" + CoinManager.coinsCollected) {
			scaleEffect(0.95f);
			textComponent.text = "" + CoinManager.coinsCollected;
		}
		if (number == 3 && textComponent.text != "" + CoinManager.carsDestroyed) {
			scaleEffect(0.95f);
			textComponent.text = "" + CoinManager.carsDestroyed;
		}
		if (number == 11 && textComponent.text != "" + GamePlay.@delegate.totalDistance) {
			textComponent.text = "" + GamePlay.@delegate.totalDistance;
		}
		if (number == 12 && textComponent.text != "" + CoinManager.totalCoinsCollected) {
			textComponent.text = "" + CoinManager.totalCoinsCollected;
		}
		if (number == 13 && textComponent.text != "" + CoinManager.totalCarsDestroyed) {
			textComponent.text = "" + CoinManager.totalCarsDestroyed;
		}
		if (number == 21 && textComponent.text != "" + Monitor.responseHeading) {
			textComponent.text = "" + Monitor.responseHeading;
		}
		if (number == 22 && textComponent.text != "" + Monitor.responseMessage) {
			textComponent.text = "" + Monitor.responseMessage;
		}
	}
	
	public  virtual void scaleEffect (float scl){
		// Shrinks for 0.1s; the oncomplete callback then calls scaleActual on this object, which
		// tweens back to the scale cached in Start.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale*scl,"time",.1f,"easetype",iTween.EaseType.easeInSine,"oncomplete","scaleActual","oncompletetarget",gameObject));
	}
	
	public  virtual void scaleActual (){
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale,"time",.1f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	/// <summary>
	/// Pads to six digits by checking which power of ten first divides n to zero: 42/10 is 4 and
	/// 42/100 is 0, so the result is "0000" + 42 = "000042". Values of 100000 and above come back
	/// unpadded.
	/// </summary>
	public  virtual string stringIn00xxxFormat ( int n  ){
		if ((n/10) != 0) {
			if ((n/100) != 0) {
				if ((n/1000) != 0) {
					if ((n/10000) != 0) {
						if ((n/100000) != 0) {
							return string.Empty + n;
						}
						return "0" + n;
					}
					return "00" + n;
				}
				return "000" + n;
			}
			return "0000" + n;
		}
		return "00000" + n;
	}
	
	/// <summary>
	/// Same padding to four digits: 7 becomes "0007" and 123 becomes "0123"; values of 1000 and
	/// above are unpadded.
	/// </summary>
	public  virtual string stringIn00xFormat ( int n  ){
		if ((n/10) != 0) {
			if ((n/100) != 0) {
				if ((n/1000) != 0) {
					return string.Empty + n;
				}
				return "0" + n;
			}
			return "00" + n;
		}
		return "000" + n;
	}
}
