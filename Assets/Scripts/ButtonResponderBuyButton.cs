/*
 * A shop upgrade button whose level is stored in PlayerPrefs under "upgradeLevel_" plus
 * buttonNumber. A click pays the price for the current level out of the stored
 * totalCoinsCollected, raises the level and writes the setting derived from it (default weapon or
 * power duration). Start and a successful click both refresh the price label, the description and
 * the progress bar, and a maxed button is moved off screen to (-1000,-1000). OnUpdate tints it red
 * when Monitor.coinsAvailable cannot cover the price, green otherwise, and dims and disables it
 * while an alert is open.
 */
using UnityEngine;

[System.Serializable]
public class ButtonResponderBuyButton : ButtonListener{
	public int buttonNumber;
	public UnityEngine.UI.Text priceLabel;
	private int[] upgradePrice;
	public int upgradeLength;
	public UnityEngine.UI.Text descriptionLabel;
	public string[] descriptions;
	public RectTransform upgradeBar;
	public UnityEngine.UI.Text popUpLabel;
	private Vector3 actualPosition;
	private int upgradeLevel;
	private int[] powerDuration;
	
	public  override void OnAwake (){
	}
	
	public  override void OnStart (){
		popUpLabel.transform.gameObject.SetActive(false);
		actualPosition = gameObject.transform.position;
		// Durations are indexed by level 0 to 5 and prices by level 0 to 11. Since the level
		// reaches upgradeLength after the last purchase, buttons 2 to 4 need upgradeLength of at
		// most 5, and prices need upgradeLength of at most 12.
		powerDuration = new int[6];
		powerDuration[0] = 5;
		powerDuration[1] = 8;
		powerDuration[2] = 12;
		powerDuration[3] = 15;
		powerDuration[4] = 20;
		powerDuration[5] = 25;
		upgradePrice = new int[12];
		upgradePrice[0] = 50;
		upgradePrice[1] = 75;
		upgradePrice[2] = 110;
		upgradePrice[3] = 150;
		upgradePrice[4] = 185;
		upgradePrice[5] = 230;
		upgradePrice[6] = 280;
		upgradePrice[7] = 320;
		upgradePrice[8] = 360;
		upgradePrice[9] = 400;
		upgradePrice[10] = 500;
		upgradePrice[11] = 700;
		// A missing key reads as 0, so every upgrade starts at level 0.
		upgradeLevel = PlayerPrefs.GetInt("upgradeLevel_"+buttonNumber);
		switch (buttonNumber)
		{
		case 1:
			break;
		case 2:
			PlayerPrefs.SetInt("weaponPowerDuration",powerDuration[upgradeLevel]);
			break;
		case 3:
			PlayerPrefs.SetInt("magnetPowerDuration",powerDuration[upgradeLevel]);
			break;
		case 4:
			PlayerPrefs.SetInt("coinDoublerPowerDuration",powerDuration[upgradeLevel]);
			break;
		}
		if (upgradeLevel >= upgradeLength) {
			gameObject.transform.position = new Vector3(-1000,-1000,0);
		}
		else {
			priceLabel.text = string.Empty + upgradePrice[upgradeLevel];
		}
		// Read even at the max level, so descriptions needs upgradeLength + 1 entries.
		descriptionLabel.text = descriptions[upgradeLevel];
		if (upgradeBar) {
			int barWidth;
			Vector2 dimensions;
			// Full width 220 scaled by progress with integer division: level 2 of 5 gives 220*2/5
			// = 88.
			barWidth = 220*upgradeLevel/upgradeLength;
			dimensions = upgradeBar.sizeDelta;
			dimensions.x = barWidth;
			upgradeBar.sizeDelta = dimensions;
		}
	}
	
	public  override void OnButtonClicked (){
		respondToButtonClick();
	}
	
	public  override void OnUpdate (){
		// The tint uses Monitor.coinsAvailable, while the purchase check below reads the stored
		// totalCoinsCollected.
		if (upgradeLevel < upgradeLength && upgradePrice[upgradeLevel] > Monitor.coinsAvailable) {
			rawImageComponent.color = new Color(0.9411765f,0.4156863f,0.4156863f,1.0f);
		}
		else {
			rawImageComponent.color = new Color(0.4705882f,0.9568627f,0.4745098f,1.0f);
		}
		// Runs after the tint every frame, so an open alert always overrides its alpha to 0.25.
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
	
	public  virtual void respondToButtonClick (){
		if (AudioManager.@delegate!=null) {
			AudioManager.@delegate.playButton();
		}
		// Example: at level 0 with 60 stored coins, 60 >= 50, so coins drop to 10, the level
		// becomes 1 and the label shows 75.
		if (upgradeLevel < upgradeLength && PlayerPrefs.GetInt("totalCoinsCollected") >= upgradePrice[upgradeLevel]) {
			PlayerPrefs.SetInt("totalCoinsCollected",PlayerPrefs.GetInt("totalCoinsCollected") - upgradePrice[upgradeLevel]);
			upgradeLevel++;
			PlayerPrefs.SetInt("upgradeLevel_"+buttonNumber,upgradeLevel);
			if (upgradeLevel >= upgradeLength) {
				gameObject.transform.position = new Vector3(-1000,-1000,0);
			}
			else {
				priceLabel.text = string.Empty + upgradePrice[upgradeLevel];
			}
			descriptionLabel.text = descriptions[upgradeLevel];
			GameOverScript.@delegate.updateHeaderLabels();
			switch (buttonNumber)
			{
			case 1:
				// Stores level + 2, so the first weapon purchase sets defaultWeapon to 3.
				PlayerPrefs.SetInt("defaultWeapon",upgradeLevel+2);
				break;
			case 2:
				PlayerPrefs.SetInt("weaponPowerDuration",powerDuration[upgradeLevel]);
				break;
			case 3:
				PlayerPrefs.SetInt("magnetPowerDuration",powerDuration[upgradeLevel]);
				break;
			case 4:
				PlayerPrefs.SetInt("coinDoublerPowerDuration",powerDuration[upgradeLevel]);
				break;
			}
			if (upgradeBar) {
				int barWidth;
				Vector2 dimensions;
				barWidth = 220*upgradeLevel/upgradeLength;
				dimensions = upgradeBar.sizeDelta;
				dimensions.x = barWidth;
				upgradeBar.sizeDelta = dimensions;
			}
		}
		else {
			Monitor.responseHeading = "Not Enough Coins.";
			Monitor.responseMessage = "Do you want to buy 1000 coins \nfor $0.99.";
			// alertStatus 13 opens the coin purchase prompt with the texts set above.
			Monitor.alertStatus = 13;
		}
	}
	
	public  virtual void hidePopUpLabel (){
		popUpLabel.transform.gameObject.SetActive(false);
	}
	
	public  virtual void disable (){
		isEnabled = false;
		scaleOnHold = false;
		// normalColor is also updated, so ButtonListener's color resets keep the button grey;
		// enable restores it the same way.
		normalColor = new Color(0.8039216f,0.8039216f,0.8039216f);
		rawImageComponent.color = new Color(0.8039216f,0.8039216f,0.8039216f);
	}
	
	public  virtual void enable (){
		isEnabled = true;
		scaleOnHold = true;
		normalColor = new Color(1,0.8823529f,0.5019608f);
		rawImageComponent.color = normalColor;
	}
}
