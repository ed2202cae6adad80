using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class StripManager : MonoBehaviour {

	// this section for code delegation
	[System.NonSerialized]
	public static StripManager @delegate;

	public virtual void Awake () {
		@delegate = this;
	}


	// this section controls the assignment of labels
	public UnityEngine.UI.Text[] kmsLabel;
	/// <summary>
	/// kmsLabel, rewardIcon and rewardLabel line up by slot: slot i shows threshold
	/// firstDistanceNumber-1+i and reward firstDistanceNumber-2+i. So the reward for reaching
	/// threshold k is entry k-1 of rewardTextures and rewardNames.
	/// </summary>
	public RawImage[] rewardIcon;
	public UnityEngine.UI.Text[] rewardLabel;
	public Image progressStrip;
	public Image playerLine;
	public RawImage playerIcon;
	public UnityEngine.UI.Text playerKmsLabel;
	public UnityEngine.UI.Text headingLabel;

	/// <summary>
	/// Thresholds are in the same unit as the saved distances and are divided by 1000 for the Kms
	/// labels. The code reads indexes up to 14, treats entry 4 as the distance the 900-unit strip
	/// spans, and relies on ascending order when finding the window.
	/// </summary>
	public int[] unlockingDistances;
	public Texture[] rewardTextures;
	public string[] rewardNames;

	/// <summary>
	/// minimize and maximize animate rankAlert's y position and height and the alpha of
	/// rankAlertBlackBg; alert and alertBlackBg form the separate unlock popup.
	/// </summary>
	public RectTransform rankAlert;
	public RectTransform rankAlertBlackBg;
	public Transform alert;
	public Transform alertBlackBg;
	public UnityEngine.UI.Text alertHeading;
	public RawImage alertIcon;

	private float startingDistance;
	private float targetDistance;

	/// <summary>
	/// Holds one more than the index of the window's leftmost threshold, capped at 11 so that slot
	/// reads stay inside the arrays.
	/// </summary>
	private int firstDistanceNumber;
	/// <summary>
	/// Keeps the uncapped value, which is at least 1. The next-goal heading and the unlock scan
	/// start from it.
	/// </summary>
	private int firstDistanceBackUp;

	/// <summary>
	/// Carries tweened values. Update reads its position and scale as UI coordinates, so tweens
	/// never move the real UI objects directly.
	/// </summary>
	private GameObject tempObject;
	/// <summary>
	/// 0 means idle, 1 means the progress tween is running, and 2 means the expand or collapse
	/// tween is running. respond ignores input unless this is 0.
	/// </summary>
	private int currAction;
	private int status;
	/// <summary>
	/// The two queues are pushed and shifted together, so a message and its icon always share an
	/// index.
	/// </summary>
	private UnityScript.Lang.Array unlockMessages;
	private UnityScript.Lang.Array unlockIcons;


	public virtual void Start () {
		// The helper object and the queues must exist before startNow, animate or the unlock check
		// use them.
		tempObject = new GameObject("tempObject");
		unlockMessages = new UnityScript.Lang.Array();
		unlockIcons = new UnityScript.Lang.Array();
		currAction = 0;
		status = 0;

		// we can run this method in the MainScreen to prevent it from running when the level is over because we don't need it, after the game is over
		if(Application.loadedLevelName == "MainScreen")
		StartCoroutine(startNow());

	}

	public virtual IEnumerator startNow () {
		yield return new WaitForSeconds(0.01f); // wait for 0.01 second to Initialize the strip dial.
		// Set to 1 while the panel opens or stays expanded; the collapse paths set it back to 0.
		Monitor.alertStatus = 1;

		alertBlackBg.localScale =  new Vector3(0,0,0); // hide the alert black background
		alert.localPosition = new Vector3(-1000, -1000, 0); // hide the alert

		//compute the various parameters based on how much you have already achieved

		startingDistance = PlayerPrefs.GetInt("startingDistance");
		// GetInt returns 0 for a missing key, so a fresh install starts at distance 0.
		targetDistance = PlayerPrefs.GetInt("totalDistance");

		// if total starting distance is statring distance is greater than prefs unlocking distances max ..then imitialize the values with unlocking distance max
		if(startingDistance > unlockingDistances[14])
		startingDistance = unlockingDistances[14]; 
		if(targetDistance > unlockingDistances[14])
		targetDistance = unlockingDistances[14]; 
		
		
		// Worked example with thresholds 1000, 2000, 3000 and a start of 2500. i=0 gives 1 and i=1
		// gives 2, while 3000 is not below 2500, so firstDistanceNumber is 2 and the window starts
		// at threshold 1.
		firstDistanceNumber = 1;
		for(int i = 0; i < unlockingDistances.Length-1; i++)
		{
			if(startingDistance > unlockingDistances[i])
				firstDistanceNumber = i+1;
		}
		firstDistanceBackUp = firstDistanceNumber;
		// With a cap of 11, the highest label read is index 10 plus the last slot. The uncapped
		// value is kept first for the scan.
		if(firstDistanceNumber > 11)
			firstDistanceNumber = 11;

		for(var i = 0; i < kmsLabel.Length; i++)
		{

			// this is for those distance markings on the base of bulb
			kmsLabel[i].text = string.Empty + unlockingDistances[firstDistanceNumber - 1 + i] / 1000 + " Kms";

			// this block of code is because this is the first time when starting is less then unlockinf distance at 1000 km
			if(firstDistanceNumber == 1 && i == 0)
			{
				// Threshold 0 has no reward, because index -1 would be read, so slot 0 is hidden
				// and later scale tweens skip it.
				rewardIcon[i].transform.localScale = Vector3.zero;
				rewardLabel[i].text = string.Empty;

			}	
			else
			{
				rewardIcon[i].texture = rewardTextures[firstDistanceNumber - 2 + i];
				rewardLabel[i].text = string.Empty + rewardNames[firstDistanceNumber - 2 + i];
	
			}
		}

		// Continuing the example with entry 4 = 5000: the fraction is (2500-2000)/5000 = 0.1, the
		// line x is 900*0.1-450 = -360 and the strip width is 90.
		var fraction = (startingDistance - unlockingDistances[firstDistanceNumber -1]) / unlockingDistances[4];
		var tempXSpace = 900 * fraction - 450;
		Vector3 linePosition = playerLine.rectTransform.localPosition;
		linePosition.x = tempXSpace;
		playerLine.rectTransform.localPosition = linePosition;
		playerKmsLabel.text = string.Format("{0:F2} Kms", startingDistance/1000);

		// The same fraction without the -450 offset: the line runs from -450 to 450 while the
		// width runs from 0 to 900.
		tempXSpace = 900 * fraction ;
		Vector2 stripSize = progressStrip.rectTransform.sizeDelta;
		stripSize.x = tempXSpace;
		progressStrip.rectTransform.sizeDelta = stripSize;


		// Uses the uncapped index, so the heading still names the true next threshold after the
		// window stops scrolling at 11.
		if(unlockingDistances[firstDistanceBackUp] > targetDistance)
			headingLabel.text = string.Format("You are {0:F2} Kms away from next goal.", (unlockingDistances[firstDistanceBackUp] - targetDistance) / 1000);
		else
			headingLabel.text = "Goal Reached!";

		// On MainScreen the panel snaps collapsed without animating. Otherwise a start already at
		// the last threshold shows the final state and skips the progress animation.
		if(Application.loadedLevelName == "MainScreen")
			instantNormalMinimize();
		else
		{
			if(startingDistance >= unlockingDistances[14])
				instantFinalMinimize();
			else
				animate();
		}
	}

	public virtual void animate () {

		// we can't move the black bg so we are moving a temperoary game object to animate along
		var startFraction = (startingDistance - unlockingDistances[firstDistanceNumber -1]) / unlockingDistances[4];
		// The target fraction can pass 1 when the total is beyond the window; the line and strip
		// then extend past the strip's end.
		var fraction = (targetDistance - unlockingDistances[firstDistanceNumber -1]) / unlockingDistances[4];
		var startXSpace = 900 * startFraction - 450;
		var targetXSpace = 900 * fraction - 450;

		// Update starts copying tempObject's x to the line, label and strip on the next frame.
		currAction = 1;
		Vector3 tempPosition = tempObject.transform.position;
		tempPosition.x = startXSpace;
		tempObject.transform.position = tempPosition;


		// iTween calls targetReached on this gameObject when the 1.5 s move ends.
		iTween.MoveTo(tempObject, iTween.Hash("position", new Vector3(targetXSpace, 0, 0) ,"time", 1.5f, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "targetReached", "oncompletetarget", gameObject));
		
	}

	public virtual IEnumerator targetReached () {
		// Stops Update's tracking first so the exact values written below are not overwritten.
		currAction = 0;
		var fraction = (targetDistance - unlockingDistances[firstDistanceNumber -1]) / unlockingDistances[4];
		var tempXSpace = 900 * fraction - 450;
		Vector3 linePosition = playerLine.rectTransform.localPosition;
		linePosition.x = tempXSpace;
		playerLine.rectTransform.localPosition = linePosition;
		tempXSpace = 900 * fraction ;
		Vector2 stripSize = progressStrip.rectTransform.sizeDelta;
		stripSize.x = tempXSpace;
		progressStrip.rectTransform.sizeDelta = stripSize;
		playerKmsLabel.text = string.Format("{0:F2} Kms", targetDistance/1000);

		// Lets the final position show briefly before any unlock popup appears.
		yield return new WaitForSeconds(0.7f);
		checkWhetherSomethingUnlocked();


	}

	public virtual void checkWhetherSomethingUnlocked () {
		
		var isUnlockedSomething = 0;

		// Starts at firstDistanceBackUp, which is at least 1, so rewardNames[i-1] stays in range.
		// Example: a start of 2500, a total of 4200 and thresholds of 1000 to 5000 queue rewards 1
		// and 2, running cases 2 and 3.
		for(var i = firstDistanceBackUp; i < unlockingDistances.Length; i++)
		{	
			if(targetDistance >= unlockingDistances[i])
			{
				unlockMessages.push(string.Empty + rewardNames[i-1] + " Unlocked!");
				unlockIcons.push(rewardTextures[i-1]);
				// The scan runs in ascending order, so the highest threshold reached writes last
				// and the saved powersUnlocked is that one. Cases 5 and 10 set themesUnlocked and
				// leave the power keys alone.
				switch (i)
				{
				    case 1 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 1);
						PlayerPrefs.SetInt("justUnlockedPower", 1);
						break;
					}
				    case 2 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 2);
						PlayerPrefs.SetInt("justUnlockedPower", 2);
						break;	
					}
				    case 3 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 3);
						PlayerPrefs.SetInt("justUnlockedPower", 3);
						break;	
					}
				    case 4 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 4);
						PlayerPrefs.SetInt("justUnlockedPower", 4);
						break;	
					}	
				    case 5 :
					{
						PlayerPrefs.SetInt("themesUnlocked", 2);
						break;	
					}
				    case 6 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 5);
						PlayerPrefs.SetInt("justUnlockedPower", 5);
						break;	
					}	
				    case 7 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 6);
						PlayerPrefs.SetInt("justUnlockedPower", 6);
						break;	
					}	
				    case 8 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 7);
						PlayerPrefs.SetInt("justUnlockedPower", 7);
						break;	
					}	
				    case 9 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 8);
						PlayerPrefs.SetInt("justUnlockedPower", 8);
						break;	
					}	
				    case 10 :
					{
						PlayerPrefs.SetInt("themesUnlocked", 3);
						break;	
					}	
				    case 11 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 9);
						PlayerPrefs.SetInt("justUnlockedPower", 9);
						break;	
					}	
				    case 12 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 10);
						PlayerPrefs.SetInt("justUnlockedPower", 10);
						break;	
					}	
				    case 13 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 11);
						PlayerPrefs.SetInt("justUnlockedPower", 11);
						break;	
					}	
				    case 14 :
					{
						PlayerPrefs.SetInt("powersUnlocked", 12);
						PlayerPrefs.SetInt("justUnlockedPower", 12);
						break;	
					}	
				}
				
				isUnlockedSomething = 1;
			}
		}

		// With no unlock the panel collapses directly; otherwise the first queued popup is shown.
		if(isUnlockedSomething == 0)
			minimize(); 
		else	
			checkAlerts();
	}
	public virtual void instantNormalMinimize () {

		// Snaps to the end state of minimize: alert y -220, height 144, background alpha 0, icons
		// at y 20, status collapsed.
		status = 1;
		Vector3 alertPosition = rankAlert.localPosition;
		alertPosition.y = -220;
		rankAlert.localPosition = alertPosition;
		Vector2 alertSize = rankAlert.sizeDelta;
		alertSize.y = 144;
		rankAlert.sizeDelta = alertSize;
		Image alertBg = rankAlertBlackBg.GetComponent<Image>();
		Color alertBgColor = alertBg.color;
		alertBgColor.a = 0;
		alertBg.color = alertBgColor;

		Vector3 playerIconPosition = playerIcon.rectTransform.localPosition;
		playerIconPosition.y = 20;
		playerIcon.rectTransform.localPosition = playerIconPosition;

		for(var i = 0; i < rewardIcon.Length; i++)
		{
			Vector3 rewardIconPosition = rewardIcon[i].rectTransform.localPosition;
			rewardIconPosition.y = 20;
			rewardIcon[i].rectTransform.localPosition = rewardIconPosition;
		}

		// Slot 0 stays at scale 0 in the first window, as startNow left it.
		for(var i = 0; i < rewardIcon.Length; i++)
		{
			if(firstDistanceNumber == 1 && i == 0)
			{
				continue;
			}
			iTween.ScaleTo(rewardIcon[i].gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.1f, "easetype", iTween.EaseType.easeInBack));
		}
		iTween.ScaleTo(playerIcon.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.1f, "easetype", iTween.EaseType.easeInBack));
		Monitor.alertStatus = 0;


	}

	/// <summary>
	/// The final state collapses the alert, hides every child, then restores only the heading,
	/// enlarged and centred.
	/// </summary>
	public virtual void instantFinalMinimize () {

		Vector3 alertPosition = rankAlert.localPosition;
		alertPosition.y = -220;
		rankAlert.localPosition = alertPosition;
		Vector2 alertSize = rankAlert.sizeDelta;
		alertSize.y = 144;
		rankAlert.sizeDelta = alertSize;
		Image alertBg = rankAlertBlackBg.GetComponent<Image>();
		Color alertBgColor = alertBg.color;
		alertBgColor.a = 0;
		alertBg.color = alertBgColor;

		// scale 0 all childrens
		for(var i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localScale = new Vector3(0,0,0);

		headingLabel.transform.localScale = new Vector3(1,1,1);
		Vector3 headingPosition = headingLabel.rectTransform.localPosition;
		headingPosition.y = 0;
		headingLabel.rectTransform.localPosition = headingPosition;
		headingLabel.fontSize = 35;

		headingLabel.text = "All Goals Completed. More Coming soon...";
		Monitor.alertStatus = 0;

		// Runs the same follow-up that minimizeComplete runs, since no collapse animation happens
		// here.
		StartCoroutine(GameOverScript.@delegate.updateLabels());

	}

	/// <summary>
	/// Tween channels: position x is the alert y (0 to -220), y is the alert height (390 to 144), z
	/// is the background alpha times 255 (255 to 0), scale y is the player icon y (90 to 20) and
	/// scale x is the reward icon y (-90 to 20).
	/// </summary>
	public virtual void minimize () {
		currAction = 2;

		Vector3 tempPosition = tempObject.transform.position;
		tempPosition.x = 0;
		tempPosition.y = 390;
		tempPosition.z = 255;
		tempObject.transform.position = tempPosition;

		Vector3 tempScale = tempObject.transform.localScale;
		tempScale.x = -90;
		tempScale.y = 90;
		tempObject.transform.localScale = tempScale;

		// Only the move carries oncomplete; the scale tween uses the same 0.8 s time, so both end
		// together.
		iTween.MoveTo(tempObject, iTween.Hash("position", new Vector3(-220, 144, 0) , "time", 0.8f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "minimizeComplete", "oncompletetarget", gameObject));

		iTween.ScaleTo(tempObject, iTween.Hash("scale", new Vector3(20, 20, 0), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));

		for(var i = 0; i < rewardIcon.Length; i++)
		{
			if(firstDistanceNumber == 1 && i == 0)
			{
				continue;
			}
			iTween.ScaleTo(rewardIcon[i].gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));
		}
		iTween.ScaleTo(playerIcon.gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));




	}

	public virtual IEnumerator minimizeComplete () {
		// status flips to collapsed at once, but currAction stays 2 through the 0.2 s wait, so
		// respond is blocked until then.
		status = 1;
		yield return new WaitForSeconds(0.2f);
		currAction = 0;
		Monitor.alertStatus = 0;

		StartCoroutine(GameOverScript.@delegate.updateLabels());
	}

	/// <summary>
	/// Plays minimize in reverse from the collapsed values. Scale y is not reset here and keeps
	/// whatever value tempObject already holds.
	/// </summary>
	public virtual void maximize () {
		currAction = 2;
		Monitor.alertStatus = 1;
		Vector3 tempPosition = tempObject.transform.position;
		tempPosition.x = -220;
		tempPosition.y = 144;
		tempPosition.z = 0;
		tempObject.transform.position = tempPosition;
		Vector3 tempScale = tempObject.transform.localScale;
		tempScale.x = 20;
		tempObject.transform.localScale = tempScale;

		iTween.MoveTo(tempObject, iTween.Hash("position", new Vector3(0, 390, 255) , "time", 0.8f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "maximizeComplete", "oncompletetarget", gameObject));
		iTween.ScaleTo(tempObject, iTween.Hash("scale", new Vector3(-90, 90, 0), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));

		// Slot 0 stays hidden in the first window, as in minimize.
		for(var i = 0; i < rewardIcon.Length; i++)
		{
			if(firstDistanceNumber == 1 && i == 0)
			{
				continue;
			}
			iTween.ScaleTo(rewardIcon[i].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));
		}
		iTween.ScaleTo(playerIcon.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.8f, "easetype", iTween.EaseType.easeInBack));

	}

	/// <summary>
	/// Marks the panel expanded, then unblocks respond after 0.2 s.
	/// </summary>
	public virtual IEnumerator maximizeComplete () {
		status = 0;
		yield return new WaitForSeconds(0.2f);
		currAction = 0;
	}

	public virtual IEnumerator dismissAlert () {
		// Stops any elastic scale still running so it cannot grow the popup again after it is
		// hidden.
		iTween.Stop(alert.gameObject);
		alertBlackBg.localScale =  new Vector3(0,0,0);
		alert.localScale = new Vector3(0,0,0);
		yield return new WaitForSeconds(0.5f);
		minimize();
	}

	/// <summary>
	/// Each call shows the next queued unlock from scale 0 at the origin. A call with an empty
	/// queue hides the popup and collapses the panel.
	/// </summary>
	public virtual void checkAlerts () {
		if(unlockMessages.length > 0)
		{
			var unlockMessageFirst = unlockMessages.shift();
			var unlockIconFirst = unlockIcons.shift();
			alertHeading.text = string.Empty + unlockMessageFirst;
			alertIcon.texture = (Texture)unlockIconFirst; 

			alertBlackBg.localScale = new Vector3(1,1,1);
			alert.localScale = new Vector3(0,0,0);
			alert.localPosition = new Vector3(0,0,0);

			// tweens alert
			iTween.ScaleTo(alert.gameObject, iTween.Hash("scale", new Vector3(1,1,1), "time", 2, "easetype", iTween.EaseType.easeOutElastic));
		}
		else
			StartCoroutine(dismissAlert());
	}


	/// <summary>
	/// Only acts when idle: expanded collapses and collapsed expands.
	/// </summary>
	public virtual void respond () {
		if(currAction != 0)
			return;
		if(status == 0)
			minimize();
		else if(status == 1)
			maximize();
		
	}
	public virtual void Update () {
		float distPercent, startDistanceInRangeForSprites;
		if(currAction == 1)
		{
			var tempXSpace = tempObject.transform.position.x;
			Vector3 linePosition = playerLine.rectTransform.localPosition;
			linePosition.x = tempXSpace;
			playerLine.rectTransform.localPosition = linePosition;

			// Inverts the x = 900*f - 450 mapping to get the fraction back, then turns it into a
			// distance with the same window base and span that startNow used.
			distPercent =  ((playerLine.rectTransform.localPosition.x + 450) / 900);
			startDistanceInRangeForSprites = distPercent*unlockingDistances[4] + unlockingDistances[firstDistanceNumber - 1];

			// updates kms
			playerKmsLabel.text = string.Format("{0:F2} Kms", startDistanceInRangeForSprites/1000);


			//updates progresss
			tempXSpace = 900 * distPercent;
			Vector2 stripSize = progressStrip.rectTransform.sizeDelta;
			stripSize.x = tempXSpace;
			progressStrip.rectTransform.sizeDelta = stripSize;
		}


		// Applies the channel mapping listed at minimize, and also after the tween ends until the
		// completion handler resets currAction.
		if(currAction == 2)
		{
			Vector3 alertPosition = rankAlert.localPosition;
			alertPosition.y = tempObject.transform.position.x;
			rankAlert.localPosition = alertPosition;
			Vector2 alertSize = rankAlert.sizeDelta;
			alertSize.y = tempObject.transform.position.y;
			rankAlert.sizeDelta = alertSize;

			var alertBgOpacity = tempObject.transform.position.z/255;
			Image alertBg = rankAlertBlackBg.GetComponent<Image>();
			Color alertBgColor = alertBg.color;
			alertBgColor.a = alertBgOpacity;
			alertBg.color = alertBgColor;

			Vector3 playerIconPosition = playerIcon.rectTransform.localPosition;
			playerIconPosition.y = tempObject.transform.localScale.y;
			playerIcon.rectTransform.localPosition = playerIconPosition;
			for(var i = 0; i < rewardIcon.Length; i++)
			{
				Vector3 rewardIconPosition = rewardIcon[i].rectTransform.localPosition;
				rewardIconPosition.y = tempObject.transform.localScale.x;
				rewardIcon[i].rectTransform.localPosition = rewardIconPosition;
			}


		}



	}

}
