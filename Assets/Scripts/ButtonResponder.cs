/*
 * A ButtonListener whose action is chosen by buttonNumber: it loads scenes, requests a coin
 * purchase, triggers strip or alert actions, or acts as a fire button (1000) that sets
 * Monitor.shouldFire while held and clears it on exit or click. OnUpdate dims and disables the
 * non-alert buttons while Monitor.alertStatus is nonzero. It also polls JCBridge.inAppResponse
 * every frame to apply a purchase result.
 */
using UnityEngine;

[System.Serializable]
public class ButtonResponder : ButtonListener{
	public int buttonNumber;
	private bool prevStatus;
	private Vector3 actualPosition;
	
	public  override void OnStart (){
		if (buttonNumber == 10 && Monitor.isInAppAvailable==false) {
			gameObject.SetActive(false);
		}
		// Keeps themesUnlocked at 1 or more, so the scene range below always includes GamePlay_1.
		if (PlayerPrefs.GetInt("themesUnlocked")==0) {
			PlayerPrefs.SetInt("themesUnlocked",1);
		}
	}
	
	public  override void OnButtonHold (){
		switch (buttonNumber)
		{
		case 1000:
			Monitor.shouldFire = true;
			break;
		}
	}
	
	public  override void OnButtonExit (){
		switch (buttonNumber)
		{
		case 1000:
			Monitor.shouldFire = false;
			break;
		}
	}
	
	public  override void OnButtonClicked (){
		respondToButtonClick();
	}
	
	public  virtual void respondToButtonClick (){
		if (AudioManager.@delegate!=null && buttonNumber != 1000) {
			AudioManager.@delegate.playButton();
		}
		switch (buttonNumber)
		{
		case 1:
			// The int overload of Random.Range excludes its maximum, so with themesUnlocked at 3
			// this picks GamePlay_1 to GamePlay_3.
			Application.LoadLevel("GamePlay_"+Random.Range(1,PlayerPrefs.GetInt("themesUnlocked")+1));
			break;
		case 2:
			Application.LoadLevel("MainScreen");
			break;
		case 3:
			Application.LoadLevel("GamePlay_"+Random.Range(1,PlayerPrefs.GetInt("themesUnlocked")+1));
			break;
		case 10:
			buyCoinsPack();
			break;
		case 1000:
			Monitor.shouldFire = false;
			break;
		case 1001:
			StripManager.@delegate.respond();
			break;
		case 1002:
			StripManager.@delegate.checkAlerts();
			break;
		case 1003:
			Monitor.alertStatus = 0;
			break;
		case 1004:
			buyCoinsPack();
			break;
		}
	}
	
	public  virtual void buyCoinsPack (){
		// alertStatus 10 disables the other buttons through OnUpdate until a purchase response
		// sets it to 11.
		Monitor.alertStatus = 10;
		JCBridge.inAppRequest = 1;
		print("Request 1");
	}
	
	public  override void OnUpdate (){
		if (buttonNumber != 1001 && buttonNumber != 1002 && buttonNumber != 1003 && buttonNumber != 1004) {
			if (Monitor.alertStatus != 0) {
				Color color;
				color = rawImageComponent.color;
				color.a = 0.25f;
				rawImageComponent.color = color;
				isEnabled = false;
			}
			if (Monitor.alertStatus == 0) {
				Color color;
				color = rawImageComponent.color;
				color.a = 1;
				rawImageComponent.color = color;
				isEnabled = true;
			}
		}
		// Every ButtonResponder instance polls this value; the first to run in a frame applies the
		// result and zeroes it, so each response is handled once.
		if (JCBridge.inAppResponse != 0) {
			switch (JCBridge.inAppResponse)
			{
			case 1:
				PlayerPrefs.SetInt("totalCoinsCollected",PlayerPrefs.GetInt("totalCoinsCollected")+1000);
				GameOverScript.@delegate.updateHeaderLabels();
				Monitor.responseHeading = "Purchase Successfull.";
				Monitor.responseMessage = "1000 coins purchased";
				Monitor.alertStatus = 11;
				print("inAppResponse 1");
				break;
			case -1:
				Monitor.responseHeading = "Purchase Unsuccessfull.";
				Monitor.responseMessage = "No money was removed from \nyour account.";
				Monitor.alertStatus = 11;
				print("inApp failed.");
				break;
			}
			JCBridge.inAppResponse = 0;
		}
	}
}
