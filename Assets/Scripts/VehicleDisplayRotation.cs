/*
 * Runs a vehicle selection screen. It shows one car model at a time with its reflection, draws
 * speed, handling and break bars against per-car caps, and sells cars, paints, tyres and stat
 * upgrades for cash stored in PlayerPrefs. Awake fills the 1-based price and stat tables, seeds
 * PlayerPrefs on a fresh save and loads the saved car. Start sizes the bars, places the labels and
 * slides the frames open. The static fields act as inputs that Update polls every frame: a changed
 * car, colour, tyre, upgrade or buyVehicleFlag opens an alert, and a confirm applies the purchase.
 * Setting navigate closes the frames and loads another scene, and dragging rotates the display.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VehicleDisplayRotation : MonoBehaviour
{	
	/// <summary>
	/// 1-based index of the car to show, static so it can be set without a reference to this
	/// instance. Update swaps models whenever it differs from currentlyDisplayedCar, so it must
	/// stay between 1 and vehiclesArray.Length.
	/// </summary>
	public static int targetDisplayedCar;
	public static int totalVehicles;
	/// <summary>
	/// Colour the player asks for. While it differs from currentColour, Update either applies it if
	/// owned or raises a buy alert. Tyres work the same way with selectedTyre and currentTyre.
	/// </summary>
	public static int selectedColour;
	public static int selectedTyre;
	/// <summary>
	/// A nonzero value picks the stat to upgrade (1 speed, 2 handling, 3 break) and indexes
	/// upgradePrice. A confirmed purchase or a cancel resets it to 0.
	/// </summary>
	public static int selectedUpgrade;
	
	/// <summary>
	/// Colour actually applied to the model. hideAlert(1) copies it back into selectedColour to
	/// drop an unowned choice.
	/// </summary>
	public int currentColour;
	public int currentTyre;
	/// <summary>
	/// Alert kind recorded by showAlert: 1 vehicle, 2 paint, 3 tyre, 4 upgrade, 5 not enough cash.
	/// A confirm through buyVehicleFlag 3 reads it to pick which purchase to apply.
	/// </summary>
	public int currentPurchase;

	public GUITexture frameRight;
	public GUITexture frameLeft;
	
	/// <summary>
	/// A nonzero value requests a scene change: 1 Menu, 2 ThemeSelection, 3 Shop.
	/// checkNavigationButtons moves it into navigateBackUp so the request starts once and the
	/// destination survives until the closing tween ends.
	/// </summary>
	public static int navigate;
	public static int navigateBackUp;
		
	public AudioClip closeSound;
	public AudioClip cashSound;
	
	/// <summary>
	/// The serialized start value picks the model Start shows. Afterwards it trails
	/// targetDisplayedCar, and that mismatch is what makes Update refresh the screen.
	/// </summary>
	public int currentlyDisplayedCar;
	
	/// <summary>
	/// Models are indexed from 0, so car n is element n-1. vehiclesReflectonArray is walked with
	/// the same index and needs at least as many entries.
	/// </summary>
	public Transform[] vehiclesArray; 
	public Transform[] vehiclesReflectonArray;
	public Font font;
	
	public Transform labelPrefab; 
	
	public GUITexture speedBar;
	public GUITexture handlingBar;
	public GUITexture breakBar;
	
	public GUITexture speedMaxLine;
	public GUITexture handlingMaxLine;
	public GUITexture breakMaxLine;
	
	public GUITexture cashGui;
	
	public Transform featuresGroup;
	public Transform lockGroup;
	public Transform alertGroup;
	
	public GUITexture buyButton;
	public GUITexture getcoinsButton;
	
	public static bool featuresVisible;
	
	/// <summary>
	/// Full bar widths, read once in Start before the bars are shrunk. Every later bar width is
	/// this value times a stat percent over 100.
	/// </summary>
	public float speedWidth;
	public float handlingWidth;
	public float breakWidth;
	
	/// <summary>
	/// Highest value each stat can be upgraded to, indexed by car 1 to 8. It positions the max line
	/// and turns an upgrade price into -1 once reached.
	/// </summary>
	public float[] speedMaximum;
	public float[] handlingMaximum;
	public float[] breakMaximum;
	/// <summary>
	/// Base stats per car. They are the defaults for PlayerPrefs and the zero point of the upgrade
	/// price formula.
	/// </summary>
	float[] speedPercent; 
	float[] handlingPercent;
	float[] breakPercent;
	
	/// <summary>
	/// Car prices by 1-based car index. Car 1 costs 0 and is the one unlocked on a fresh save.
	/// </summary>
	int[] vehiclePrice;
	public static int[] paintPrice;
	public static int[] tyrePrice;
	/// <summary>
	/// Cost of the next +5 step for stats 1 to 3, or -1 once the stat has reached its maximum. It
	/// is recomputed whenever the car or a stat changes.
	/// </summary>
	public static int[] upgradePrice;
	
	float speedSelected;
	float handlingSelected;
	float breakSelected;
	
	int availableCash;
	
	AKLabel speedLabel;
    AKLabel handlingLabel;
    AKLabel breakLabel;
	AKLabel cashLabel;
	AKLabel alertLabel;	
	AKLabel vehiclePriceLabel;
	
	public GUITexture colourBorder;
	public GUITexture tyreBorder;
	/// <summary>
	/// Pixel position shared by both highlight borders. Update copies it into colourBorder and
	/// tyreBorder every frame.
	/// </summary>
	public static Vector2 colourBorderPosition;
	public static Transform currentUpperTransform;
	
    /// <summary>
    /// 2 shows the colour border, 3 the tyre border, and any other value hides both. Start sets 2.
    /// </summary>
    public static int currentSelectedItem;
    
    /// <summary>
    /// Purchase handshake polled in Update. 1 opens the vehicle alert and moves to 2, which waits.
    /// 3 confirms whatever alert currentPurchase holds and 4 cancels; both return to 0.
    /// </summary>
    public static int buyVehicleFlag;
    
    public static bool showingFeatures;
    
    /// <summary>
    /// Mouse position from the previous press or drag event, so each drag step rotates by the
    /// movement since the last one.
    /// </summary>
    Vector3 prevPoint;
    public float speed;
	
	public virtual void Awake () 
	{
        // Tables are sized 11 and indexed by car number 1 to 8, so index 0 is not used for the
        // cars set here.
        vehiclePrice = new int[11];
        vehiclePrice[1] = 0;
        vehiclePrice[2] = 5000;
        vehiclePrice[3] = 7000;
        vehiclePrice[4] = 15000;
        vehiclePrice[5] = 17000;
        vehiclePrice[6] = 45000;
        vehiclePrice[7] = 55000;    
        vehiclePrice[8] = 70000;  
        
        // Paint and tyre prices are indexed by colour or tyre number. Entries 1 to 3 cost 0 and
        // match the items owned from the start.
        paintPrice = new int[11];
        paintPrice[1] = 0;
        paintPrice[2] = 0;
        paintPrice[3] = 0;
        paintPrice[4] = 1000;
        paintPrice[5] = 1500;
        paintPrice[6] = 2500;
        paintPrice[7] = 2500;    
        paintPrice[8] = 1500;
        
 
		tyrePrice = new int[11];
        tyrePrice[1] = 0;
        tyrePrice[2] = 0;
        tyrePrice[3] = 0;
        tyrePrice[4] = 500;
        tyrePrice[5] = 1000;
        tyrePrice[6] = 1500;
        tyrePrice[7] = 1500;    
		tyrePrice[8] = 2000;
	
		speedPercent = new float[11];
		handlingPercent = new float[11];
		breakPercent = new float[11];
		
		speedPercent[1] = 35;
		handlingPercent[1] = 30;
		breakPercent[1] = 20;
		
		speedPercent[2] = 40;
		handlingPercent[2] = 25;
		breakPercent[2] = 25;
		
		speedPercent[3] = 35;
		handlingPercent[3] = 35;
		breakPercent[3] = 30;
		
		speedPercent[4] = 45;
		handlingPercent[4] = 30;
		breakPercent[4] = 25;
		
		speedPercent[5] = 40;
		handlingPercent[5] = 45;
		breakPercent[5] = 40;
		
		speedPercent[6] = 55;
		handlingPercent[6] = 55;
		breakPercent[6] = 60;
		
		speedPercent[7] = 65;
		handlingPercent[7] = 65;
		breakPercent[7] = 70;
		
		speedPercent[8] = 75;
		handlingPercent[8] = 60;
		breakPercent[8] = 65;
		
		
		
		speedMaximum = new float[11];
		handlingMaximum = new float[11];
		breakMaximum = new float[11];
		
		speedMaximum[1] = 50;
		handlingMaximum[1] = 45;
		breakMaximum[1] = 30;
		
		speedMaximum[2] = 55;
		handlingMaximum[2] = 40;
		breakMaximum[2] = 35;
		
		speedMaximum[3] = 55;
		handlingMaximum[3] = 50;
		breakMaximum[3] = 50;
		
		speedMaximum[4] = 60;
		handlingMaximum[4] = 50;
		breakMaximum[4] = 50;
		
		speedMaximum[5] = 65;
		handlingMaximum[5] = 55;
		breakMaximum[5] = 60;
		
		speedMaximum[6] = 70;
		handlingMaximum[6] = 65;
		breakMaximum[6] = 75;
		
		speedMaximum[7] = 80;
		handlingMaximum[7] = 75;
		breakMaximum[7] = 80;
		
		speedMaximum[8] = 90;
		handlingMaximum[8] = 85;
		breakMaximum[8] = 85;
		
		// firstTimeFlag defaults to 1 when absent, so this seeding runs on a fresh save and is
		// switched off by writing 2 at the end.
		if(PlayerPrefs.GetInt("firstTimeFlag",1) == 1)
		{
			for(int i=1;i<=8;i++)
			{
				PlayerPrefs.SetInt("speedPercernt"+i,(int)speedPercent[i]);
				PlayerPrefs.SetInt("handlingPercent"+i,(int)handlingPercent[i]);
				PlayerPrefs.SetInt("breakPercent"+i,(int)breakPercent[i]);				
				
				PlayerPrefs.SetInt("selectedColour"+i,1);
				PlayerPrefs.SetInt("selectedTyre"+i,1);
				
				// Every car is locked inside the loop before car 1 is unlocked after it. Reversing
				// that order would lock car 1 again.
				PlayerPrefs.SetInt("vehicleStatus"+i,0);
				// For each car, colours and tyres 1 to 3 start owned and 4 to 8 locked, keyed as
				// car then item; for example, paintStatus3_5 is colour 5 on car 3.
				for(int j=1;j<=8;j++)
					if(j<=3)
					{
						PlayerPrefs.SetInt("paintStatus"+i+"_"+j,1);
						PlayerPrefs.SetInt("tyreStatus"+i+"_"+j,1);
					}
					else
					{
						PlayerPrefs.SetInt("paintStatus"+i+"_"+j,0);
						PlayerPrefs.SetInt("tyreStatus"+i+"_"+j,0);
					}
			}
			
			PlayerPrefs.SetInt("vehicleStatus"+1,1);
			
			PlayerPrefs.SetInt("availableCash",0);
			
			PlayerPrefs.SetInt("themeStatus_1",1);
			PlayerPrefs.SetInt("themeStatus_2",0);
			PlayerPrefs.SetInt("themeStatus_3",0);
			PlayerPrefs.SetInt("themeStatus_4",0);
			
			
			PlayerPrefs.SetInt("firstTimeFlag",2);
            print("writing...");
		}
        
        // The saved car and its colour, tyre and stats are loaded here because Start draws the
        // bars from speedSelected and the others.
        targetDisplayedCar = PlayerPrefs.GetInt("selectedCar",1);
        selectedColour = PlayerPrefs.GetInt("selectedColour" + targetDisplayedCar, 1);
        selectedTyre = PlayerPrefs.GetInt("selectedTyre" + targetDisplayedCar, 1);
        
        speedSelected = PlayerPrefs.GetInt("speedPercernt" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
        handlingSelected = PlayerPrefs.GetInt("handlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
        breakSelected = PlayerPrefs.GetInt("breakPercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
        
        upgradePrice = new int[5];
        // The price grows by 500 per 5 points already bought. For car 1 with base speed 35 and
        // saved speed 45: ((45-35)/5+1)*500 = 1500. At the cap of 50, the check below replaces the
        // price with -1.
        upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar])/5 + 1)*500);
		upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar])/5 + 1)*500);
		upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar])/5 + 1)*500);
		if(speedSelected >= speedMaximum[targetDisplayedCar])
			upgradePrice[1] = -1;
		if(handlingSelected >= handlingMaximum[targetDisplayedCar])
			upgradePrice[2] = -1;
		if(breakSelected >= breakMaximum[targetDisplayedCar])
			upgradePrice[3] = -1;
		
		MusicPlayingScipt.targetMusicFlag = "menu";
	}
	
	// Use this for initialization
	public virtual void Start () 
	{
		// The lock and alert groups start hidden and the features shown. The first Update that
		// swaps cars sets these again from that car's vehicleStatus.
		lockGroup.gameObject.SetActive(false);
		alertGroup.gameObject.SetActive(false);
		featuresVisible = true;
		
		// An option4 value of 2 mutes this object's AudioSource, which also silences the close and
		// cash sounds played through it.
		if(PlayerPrefs.GetInt("option4") == 2)
			GetComponent<AudioSource>().volume = 0;
		
		// totalVehicles comes from the model array length, not from the size of the price tables.
		totalVehicles = vehiclesArray.Length;	
		currentSelectedItem = 2;
		buyVehicleFlag = 0;
		selectedUpgrade=0;
		
		// Widths must be captured before the bars are resized below; otherwise the stored full
		// width would already be scaled.
		speedWidth = speedBar.pixelInset.width;
		handlingWidth = handlingBar.pixelInset.width;
		breakWidth = breakBar.pixelInset.width;
		
		availableCash 	= PlayerPrefs.GetInt("availableCash",0);		
		
		// Bar width is the full width scaled by the stat percent. With a full width of 200 and
		// speed 40, the bar becomes 80 pixels.
		float tempW = speedWidth * speedSelected/100;
		speedBar.pixelInset = new Rect(speedBar.pixelInset.x,speedBar.pixelInset.y, tempW ,speedBar.pixelInset.height);
		tempW = handlingWidth * handlingSelected/100;
		handlingBar.pixelInset = new Rect(handlingBar.pixelInset.x,handlingBar.pixelInset.y, tempW ,handlingBar.pixelInset.height);
		tempW = breakWidth * breakSelected/100;
		breakBar.pixelInset = new Rect(breakBar.pixelInset.x,breakBar.pixelInset.y, tempW ,breakBar.pixelInset.height);
		
		// The max line sits at the bar's left edge plus the full width times the cap. For a 200
		// pixel bar with cap 50, that is 100 pixels right of the bar's x.
		float temp = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar]/100;
		speedMaxLine.pixelInset = new Rect(temp, speedMaxLine.pixelInset.y, speedMaxLine.pixelInset.width, speedMaxLine.pixelInset.height);

		temp = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar]/100;
		handlingMaxLine.pixelInset = new Rect(temp, handlingMaxLine.pixelInset.y, handlingMaxLine.pixelInset.width, handlingMaxLine.pixelInset.height);
		
		temp = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar]/100;
		breakMaxLine.pixelInset = new Rect(temp, breakMaxLine.pixelInset.y, breakMaxLine.pixelInset.width, breakMaxLine.pixelInset.height);
		
		// Every model and reflection is hidden, then only the pair for currentlyDisplayedCar is
		// shown and remembered in currentUpperTransform.
		for(int i=0;i<vehiclesArray.Length; i++)
		{
			vehiclesArray[i].gameObject.SetActive(false);
			vehiclesReflectonArray[i].gameObject.SetActive(false);
		}
		vehiclesArray[currentlyDisplayedCar-1].gameObject.SetActive(true);
		vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.SetActive(true);
		currentUpperTransform = vehiclesArray[currentlyDisplayedCar-1];
		
		//Initialize Labels
		int s = (int)((20.0 * Screen.width )/ 1024.0);     
        // Label positions subtract half the screen size from GUITexture pixel coordinates. This
        // puts each value just past the right end of the full bar width and slightly lower than
        // the bar's y.
        speedLabel 	= new AKLabel(labelPrefab, new Vector3(-Screen.width/2f +
														   	(speedBar.pixelInset.x + speedWidth) + Screen.width * 0.01f, 
															-Screen.height/2f + speedBar.pixelInset.y - Screen.width * 0.005f, 1), 
														  	string.Format("{0:F0}",speedSelected), s);                
        speedLabel.setAnchor(TextAnchor.LowerLeft);
        speedLabel.setAlignment(TextAlignment.Left);
        
        handlingLabel 	= new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + 
        													   	(handlingBar.pixelInset.x + handlingWidth) + Screen.width * 0.01f, 
															   	-Screen.height/2f + handlingBar.pixelInset.y - Screen.width * 0.005f, 1), 
														   	string.Format("{0:F0}",handlingSelected), s); 
        handlingLabel.setAnchor(TextAnchor.LowerLeft);
        handlingLabel.setAlignment(TextAlignment.Left);
        
        breakLabel 		= new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + 
        													   	(breakBar.pixelInset.x + breakWidth) + Screen.width * 0.01f, 
															   	-Screen.height/2f + breakBar.pixelInset.y - Screen.width * 0.005f, 1), 
														   	string.Format("{0:F0}",breakSelected), s); 
        breakLabel.setAnchor(TextAnchor.LowerLeft);
        breakLabel.setAlignment(TextAlignment.Left);
        
		cashLabel	= new AKLabel(labelPrefab, new Vector3(Screen.width/2f - s*6, Screen.height/2f - s*3f, 1), 
														   	string.Format("{0:F0}",availableCash), s*1.3f);
		cashLabel.setAnchor(TextAnchor.MiddleLeft);
        cashLabel.setAlignment(TextAlignment.Left);
        
        // Adding half the screen back converts the label position to pixel inset coordinates. The
        // cash icon ends up 1.2 icon widths left of the cash text and centred on its height.
        temp = cashLabel.position.x + Screen.width/2f - cashGui.pixelInset.width*1.2f;
		cashGui.pixelInset = new Rect(temp,cashGui.pixelInset.y,cashGui.pixelInset.width,cashGui.pixelInset.height);
		temp = cashLabel.position.y + Screen.height/2f - cashGui.pixelInset.height/2;
		cashGui.pixelInset = new Rect(cashGui.pixelInset.x,temp,cashGui.pixelInset.width,cashGui.pixelInset.height);	
		
		// The label is created hidden, and showAlert overwrites its text with a price each time an
		// alert opens.
		alertLabel 	= new AKLabel(labelPrefab, new Vector3(15 * Screen.width / 1024, 42 * Screen.height / 768, 7), 
														  	string.Format("DO YOU WANT TO BUY THIS ITEM FOR \n{0:F0} CASH?",availableCash), s*1.3f); 
        alertLabel.setAnchor(TextAnchor.MiddleLeft);
        alertLabel.setAlignment(TextAlignment.Center);
        alertLabel.setActive(false);
        
        
        // Shown only for locked cars, where Update sets it to that car's price.
        vehiclePriceLabel 	= new AKLabel(labelPrefab, new Vector3(Screen.width*0.02f, Screen.height*0.05f, 1), 
														  	string.Format("{0:F0}",vehiclePrice[2]), s*1.3f); 
        vehiclePriceLabel.setAnchor(TextAnchor.MiddleRight);
        vehiclePriceLabel.setAlignment(TextAlignment.Center);
        vehiclePriceLabel.setActive(false);
        
        GetComponent<AudioSource>().PlayOneShot(closeSound);
        
    	// The frames slide apart to x 1 and -1 over half a second to open the screen.
    	// checkNavigationButtons slides them back to 0 to close it.
    	iTween.MoveTo(frameRight.gameObject,  iTween.Hash("position",new Vector3(1,frameRight.pixelInset.y,10), 
    												    "easetype", iTween.EaseType.easeInSine, 
    												    "time", 0.5f));
    	iTween.MoveTo(frameLeft.gameObject,  iTween.Hash("position",new Vector3(-1,frameRight.pixelInset.y,10), 
    												    "easetype", iTween.EaseType.easeInSine, 
    												    "time", 0.5f));

	}
	
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Both borders follow colourBorderPosition each frame, and currentSelectedItem decides
		// which one is visible.
		colourBorder.pixelInset = new Rect(colourBorderPosition.x,colourBorderPosition.y,colourBorder.pixelInset.width,colourBorder.pixelInset.height);
		tyreBorder.pixelInset = new Rect(colourBorderPosition.x,colourBorderPosition.y,tyreBorder.pixelInset.width,tyreBorder.pixelInset.height);
		
		if(currentSelectedItem == 2)
		{
			colourBorder.GetComponent<GUITexture>().enabled = true;
			tyreBorder.GetComponent<GUITexture>().enabled = false;
		}
		else if(currentSelectedItem == 3)
		{
			colourBorder.GetComponent<GUITexture>().enabled = false;
			tyreBorder.GetComponent<GUITexture>().enabled = true;
		}
		else
		{
			colourBorder.GetComponent<GUITexture>().enabled = false;
			tyreBorder.GetComponent<GUITexture>().enabled = false;
		}
		// A car change refreshes everything tied to that car: model, saved choice, stats, upgrade
		// prices, bars, labels, max lines, colour, tyre and the locked view.
		if(currentlyDisplayedCar != targetDisplayedCar)
		{
			currentlyDisplayedCar = targetDisplayedCar;
			for(int i=0;i<vehiclesArray.Length; i++)
			{
				vehiclesArray[i].gameObject.SetActive(false);
				vehiclesReflectonArray[i].gameObject.SetActive(false);
			}
			vehiclesArray[currentlyDisplayedCar-1].gameObject.SetActive(true);
			vehiclesReflectonArray[currentlyDisplayedCar-1].gameObject.SetActive(true);
			currentUpperTransform = vehiclesArray[currentlyDisplayedCar-1];
			
			// Saving here makes the next Awake reopen on this car.
			PlayerPrefs.SetInt("selectedCar",targetDisplayedCar);
			
			speedSelected = PlayerPrefs.GetInt("speedPercernt" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
        	handlingSelected = PlayerPrefs.GetInt("handlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
        	breakSelected = PlayerPrefs.GetInt("breakPercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
			
			upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar])/5 + 1)*500);
			upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar])/5 + 1)*500);
			upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar])/5 + 1)*500);
			if(speedSelected >= speedMaximum[targetDisplayedCar])
				upgradePrice[1] = -1;
			if(handlingSelected >= handlingMaximum[targetDisplayedCar])
				upgradePrice[2] = -1;
			if(breakSelected >= breakMaximum[targetDisplayedCar])
				upgradePrice[3] = -1;
			
				
			float tempW = speedWidth * speedSelected/100;
			speedBar.pixelInset = new Rect(speedBar.pixelInset.x,speedBar.pixelInset.y, tempW ,speedBar.pixelInset.height);
			tempW = handlingWidth * handlingSelected/100;
			handlingBar.pixelInset = new Rect(handlingBar.pixelInset.x,handlingBar.pixelInset.y, tempW ,handlingBar.pixelInset.height);
			tempW = breakWidth * breakSelected/100;
			breakBar.pixelInset = new Rect(breakBar.pixelInset.x,breakBar.pixelInset.y, tempW ,breakBar.pixelInset.height);
			
			speedLabel.setString(string.Format("{0:F0}",speedSelected));
        	handlingLabel.setString(string.Format("{0:F0}",handlingSelected));
        	breakLabel.setString(string.Format("{0:F0}",breakSelected));
			
			float temp = speedBar.pixelInset.x + speedWidth * speedMaximum[targetDisplayedCar]/100;
			speedMaxLine.pixelInset = new Rect(temp, speedMaxLine.pixelInset.y, speedMaxLine.pixelInset.width, speedMaxLine.pixelInset.height);

			temp = handlingBar.pixelInset.x + handlingWidth * handlingMaximum[targetDisplayedCar]/100;
			handlingMaxLine.pixelInset = new Rect(temp, handlingMaxLine.pixelInset.y, handlingMaxLine.pixelInset.width, handlingMaxLine.pixelInset.height);
			
			temp = breakBar.pixelInset.x + breakWidth * breakMaximum[targetDisplayedCar]/100;
			breakMaxLine.pixelInset = new Rect(temp, breakMaxLine.pixelInset.y, breakMaxLine.pixelInset.width, breakMaxLine.pixelInset.height);
    	
    	
    		
    		// Setting currentColour and currentTyre to the saved values stops the change checks
    		// below from treating the new car's selection as a purchase request.
    		selectedColour = PlayerPrefs.GetInt("selectedColour" + targetDisplayedCar, 1);
        	selectedTyre = PlayerPrefs.GetInt("selectedTyre" + targetDisplayedCar, 1);
        	
        	currentColour = selectedColour;
        	currentTyre = selectedTyre;
    		
    		// VehicleTextureLinks on the shown model receives the colour and tyre numbers.
    		currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture = selectedColour;
    		currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre = selectedTyre;
    		
    		
    		// A vehicleStatus of 0 means locked. The features are pushed to y -1000, and the lock
    		// group and price label are shown instead.
    		if(PlayerPrefs.GetInt("vehicleStatus"+targetDisplayedCar) == 0)
			{
				showingFeatures = false;
				featuresGroup.position = new Vector3(featuresGroup.position.x, 
					-1000 ,featuresGroup.position.z);
				featuresVisible = false;
				
				lockGroup.gameObject.SetActive(true);
				vehiclePriceLabel.setActive(true);
				vehiclePriceLabel.setString(string.Format("{0:F0}",vehiclePrice[currentlyDisplayedCar]));
			}
			else
			{
				featuresGroup.position = new Vector3(featuresGroup.position.x, 
					0 ,featuresGroup.position.z);
				featuresVisible = true;
				
				lockGroup.gameObject.SetActive(false);
				vehiclePriceLabel.setActive(false);
				showingFeatures = true;
			}
		}
		// This runs every frame while the selection differs. An owned colour is applied and saved
		// at once. An unowned one opens the buy alert if cash covers paintPrice, otherwise the
		// not-enough-cash alert. The activeSelf check stops an open alert from being reopened each
		// frame.
		if(currentColour != selectedColour)
		{	
			
			if(PlayerPrefs.GetInt("paintStatus"+targetDisplayedCar + "_" + selectedColour) == 1)
			{
				if(currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture != selectedColour)
				{
					// Only this branch updates currentColour. After a paint purchase, the next
					// frame reaches it through the now-set paintStatus.
					currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTexture = selectedColour;
					PlayerPrefs.SetInt("selectedColour"+ targetDisplayedCar,selectedColour);
					currentColour = selectedColour;
				}
			}
			
			if(PlayerPrefs.GetInt("paintStatus"+targetDisplayedCar + "_" + selectedColour) == 0)
			{	
				if(!alertGroup.gameObject.activeSelf)
				{
					if(availableCash >= paintPrice[selectedColour])
						showAlert(2);
					else
						showAlert(5);
				}
	        }
		}
		
		// Same flow as colours, using tyreStatus, tyrePrice and alert 3.
		if(currentTyre != selectedTyre)
		{
			if(PlayerPrefs.GetInt("tyreStatus"+targetDisplayedCar + "_" + selectedTyre) == 1)
			{
				if(currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre != selectedTyre)
				{
					currentUpperTransform.GetComponent<VehicleTextureLinks>().targetTyre = selectedTyre;
					PlayerPrefs.SetInt("selectedTyre"+ targetDisplayedCar,selectedTyre);
					currentTyre = selectedTyre;
				}
			}
			
			if(PlayerPrefs.GetInt("tyreStatus"+targetDisplayedCar + "_" + selectedTyre) == 0)
			{
				if(!alertGroup.gameObject.activeSelf)
				{
					if(availableCash >= tyrePrice[selectedTyre])
						showAlert(3);
					else
						showAlert(5);
				}
	        }
		}
		
		
		// Alert 4 opens when cash covers upgradePrice for the chosen stat, otherwise alert 5. The
		// request stays pending until a confirm or cancel resets selectedUpgrade.
		if(selectedUpgrade != 0)
		{
			if(!alertGroup.gameObject.activeSelf)
			{
				if(availableCash >= upgradePrice[selectedUpgrade])
					showAlert(4);
				else
					showAlert(5);
			}
		}
		// The vehicle alert is opened once, and moving to 2 keeps it from being opened again on
		// the next frame.
		if(buyVehicleFlag == 1)
		{
			if(availableCash >= vehiclePrice[currentlyDisplayedCar])
					showAlert(1);
				else
					showAlert(5);
			buyVehicleFlag = 2;
		}
		else if(buyVehicleFlag == 3)
		{
			// This is the confirm path, and currentPurchase chooses what is bought. Each branch
			// writes an ownership flag or stat, subtracts the price from the saved cash and calls
			// updateCash to reload availableCash.
			if(currentPurchase == 1)
			{
				lockGroup.gameObject.SetActive(false);
				featuresGroup.position = new Vector3(featuresGroup.position.x, 
					0 ,featuresGroup.position.z);
				featuresVisible = true;
				
				vehiclePriceLabel.setActive(false);
				
				PlayerPrefs.SetInt("vehicleStatus"+currentlyDisplayedCar,1);
				// The price is taken from the stored cash rather than the availableCash field,
				// which updateCash then reloads.
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash") - vehiclePrice[currentlyDisplayedCar]);
				
				updateCash();
				hideAlert(2);
			}
			if(currentPurchase == 2)
			{
				// Marking the paint owned lets the next frame's colour check apply and save
				// selectedColour.
				PlayerPrefs.SetInt("paintStatus"+targetDisplayedCar + "_" + selectedColour,1);
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash") - paintPrice[selectedColour]);
				updateCash();
				hideAlert(2);
			}
			if(currentPurchase == 3)
			{
				PlayerPrefs.SetInt("tyreStatus"+targetDisplayedCar + "_" + selectedTyre,1);
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash") - tyrePrice[selectedTyre]);
				updateCash();
				hideAlert(2);
			}
			if(currentPurchase == 4)
			{
				// Stats are reread from PlayerPrefs, the chosen one is raised by 5, and all are
				// reread so the bars, labels and upgradePrice match what was saved. For car 1 with
				// speed at 35, 500 is paid, speed becomes 40 and the next step costs 1000.
				speedSelected = PlayerPrefs.GetInt("speedPercernt" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
	        	handlingSelected = PlayerPrefs.GetInt("handlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
	        	breakSelected = PlayerPrefs.GetInt("breakPercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
				
				switch(selectedUpgrade)
				{
					case 1: PlayerPrefs.SetInt("speedPercernt" + targetDisplayedCar,(int)(speedSelected+5)); break;
					case 2: PlayerPrefs.SetInt("handlingPercent" + targetDisplayedCar,(int)(handlingSelected+5)); break;
					case 3: PlayerPrefs.SetInt("breakPercent" + targetDisplayedCar,(int)(breakSelected+5)); break;
				}
				PlayerPrefs.SetInt("availableCash",PlayerPrefs.GetInt("availableCash") - upgradePrice[selectedUpgrade]);
				
				speedSelected = PlayerPrefs.GetInt("speedPercernt" + targetDisplayedCar, (int)speedPercent[targetDisplayedCar]);
	        	handlingSelected = PlayerPrefs.GetInt("handlingPercent" + targetDisplayedCar, (int)handlingPercent[targetDisplayedCar]);
	        	breakSelected = PlayerPrefs.GetInt("breakPercent" + targetDisplayedCar, (int)breakPercent[targetDisplayedCar]);
				
				upgradePrice[1] = (int)(((speedSelected - speedPercent[targetDisplayedCar])/5 + 1)*500);
				upgradePrice[2] = (int)(((handlingSelected - handlingPercent[targetDisplayedCar])/5 + 1)*500);
				upgradePrice[3] = (int)(((breakSelected - breakPercent[targetDisplayedCar])/5 + 1)*500);
				if(speedSelected >= speedMaximum[targetDisplayedCar])
					upgradePrice[1] = -1;
				if(handlingSelected >= handlingMaximum[targetDisplayedCar])
					upgradePrice[2] = -1;
				if(breakSelected >= breakMaximum[targetDisplayedCar])
					upgradePrice[3] = -1;
					
				float tempW = speedWidth * speedSelected/100;
				speedBar.pixelInset = new Rect(speedBar.pixelInset.x,speedBar.pixelInset.y, tempW ,speedBar.pixelInset.height);
				tempW = handlingWidth * handlingSelected/100;
				handlingBar.pixelInset = new Rect(handlingBar.pixelInset.x,handlingBar.pixelInset.y, tempW ,handlingBar.pixelInset.height);
				tempW = breakWidth * breakSelected/100;
				breakBar.pixelInset = new Rect(breakBar.pixelInset.x,breakBar.pixelInset.y, tempW ,breakBar.pixelInset.height);
				
				speedLabel.setString(string.Format("{0:F0}",speedSelected));
	        	handlingLabel.setString(string.Format("{0:F0}",handlingSelected));
	        	breakLabel.setString(string.Format("{0:F0}",breakSelected));
				
				updateCash();
				// Cleared before hiding so the upgrade alert does not reopen on the next frame.
				selectedUpgrade=0;
				hideAlert(2);
			}
			buyVehicleFlag = 0;
		}
		else if(buyVehicleFlag == 4)
		{
			// Cancel restores the selected colour and tyre and clears the upgrade, so the change
			// checks stop asking.
			hideAlert(1);
			buyVehicleFlag = 0;
		}
		
		checkNavigationButtons();
	}
	
	/// <summary>
	/// iTween calls this by name when the right frame finishes closing. It loads the scene held in
	/// navigateBackUp (1 Menu, 2 ThemeSelection, 3 Shop) and clears it; other values load nothing.
	/// </summary>
	public virtual void navigatenow ()
	{
		if(navigateBackUp == 1)
		{
			Application.LoadLevel("Menu");
			navigateBackUp = 0;
		}
		if(navigateBackUp == 2)
		{
			Application.LoadLevel("ThemeSelection");
			navigateBackUp = 0;
		}
		if(navigateBackUp == 3)
		{
			Application.LoadLevel("Shop");
			navigateBackUp = 0;
		}
	}
	
	/// <summary>
	/// Copying navigate into navigateBackUp and clearing it starts the closing animation only once
	/// per request. The oncomplete callback on the right frame's tween then calls navigatenow.
	/// </summary>
	public virtual void checkNavigationButtons ()
	{
		
		if(navigate != 0)
		{
			navigateBackUp = navigate;
			navigate = 0;
			
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			
			iTween.MoveTo(frameRight.gameObject,  
						iTween.Hash("position", new Vector3(0,frameRight.pixelInset.y,10), 
    												   
    												    "easetype", iTween.EaseType.easeInSine, 
    												    "time", 0.3f,
    												    "oncompletetarget",gameObject, 
                                    					"oncomplete", "navigatenow"));
    		iTween.MoveTo(frameLeft.gameObject,  iTween.Hash("position",new Vector3(0,frameRight.pixelInset.y,10), 
    												    "easetype", iTween.EaseType.easeInSine, 
    												    "time", 0.3f));
		}
	}
	
	/// <summary>
	/// Plays the cash sound and reloads availableCash from PlayerPrefs, the value the purchase code
	/// subtracts from, so the field and the label match the stored total.
	/// </summary>
	public virtual void updateCash ()
	{
		GetComponent<AudioSource>().PlayOneShot(cashSound);
		availableCash 	= PlayerPrefs.GetInt("availableCash",0);
		cashLabel.setString(string.Format("{0:F0}",availableCash));
	}
	
	/// <summary>
	/// Stores number in currentPurchase for the later confirm, fills the label with the price and
	/// switches between the buy and get-coins buttons. StaticAlertGUI.currentAlert gets 1 to 3 for
	/// vehicle, paint and tyre, 4 to 6 for speed, handling and break upgrades, and 8 for not enough
	/// cash.
	/// </summary>
	public virtual void showAlert (int number)
	{
		currentPurchase = number;
		if(number == 1)
		{
			alertLabel.setString(string.Format("{0:F0}",vehiclePrice[currentlyDisplayedCar]));
			alertLabel.setActive(true);
			
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			
			StaticAlertGUI.currentAlert = 1;			
		}
		if(number == 2)
		{
			alertLabel.setString(string.Format("{0:F0}",paintPrice[selectedColour]));
			alertLabel.setActive(true);
			
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			
			StaticAlertGUI.currentAlert = 2;			
		}
		if(number == 3)
		{
			alertLabel.setString(string.Format("{0:F0}",tyrePrice[selectedTyre]));
			alertLabel.setActive(true);
			
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			
			StaticAlertGUI.currentAlert = 3;			
		}
		if(number == 4)
		{
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
			switch (selectedUpgrade)
			{
				case 1:
					{alertLabel.setString (string.Format("{0:F0}", upgradePrice[selectedUpgrade])); StaticAlertGUI.currentAlert = 4; break;}
				case 2:
					{alertLabel.setString (string.Format("{0:F0}", upgradePrice[selectedUpgrade])); StaticAlertGUI.currentAlert = 5; break;}
				case 3:
					{alertLabel.setString (string.Format("{0:F0}", upgradePrice[selectedUpgrade])); StaticAlertGUI.currentAlert = 6; break;}
			}
			alertLabel.setActive(true);			
		}
		if(number == 5)
		{
			// The not-enough-cash alert shows no price, so the label text is cleared.
			alertLabel.setString("");					
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = false;
			getcoinsButton.enabled = true;
			
			StaticAlertGUI.currentAlert = 8;			
			
			alertLabel.setActive(true);
		}
	}
	
	/// <summary>
	/// 1 is a cancel that also reverts the pending colour, tyre and upgrade choices. 2 only hides
	/// the alert after a purchase and leaves the selections for the next Update to apply.
	/// </summary>
	public virtual void hideAlert (int number)
	{		
		if(number == 1)
		{
			alertGroup.gameObject.SetActive(false);
			alertLabel.setActive(false);
			
			selectedColour = currentColour;
			selectedTyre = currentTyre;
			selectedUpgrade=0;
		}
		if(number == 2)
		{
			alertGroup.gameObject.SetActive(false);
			alertLabel.setActive(false);
		}
	}
	
	/// <summary>
	/// Coroutine that moves a GUITexture toward endpos. Each frame it lerps from the current
	/// position, not the start, by SmoothStep of t, covering a share of the remaining gap. seconds
	/// is halved, then grows by orgSeconds/29.5 every frame, so t advances more slowly as it goes.
	/// For seconds 1, t first rises by deltaTime/0.5, and the divisor gains about 0.017 per frame.
	/// SmoothStep clamps t above 1 to 1, so the final step lands on endpos.
	/// </summary>
	public virtual IEnumerator  SmoothMoveImage (GUITexture image, Vector2 endpos, float seconds) 
    {
        float t= 0;
        seconds /=2;
        float orgSeconds = seconds;
        Vector2 newpos =  new Vector2();;
        while (t <= 1.0) 
        {
            t += Time.deltaTime / seconds;
            seconds += orgSeconds/29.5f;
            newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x, image.GetComponent<GUITexture>().pixelInset.y), 
                endpos, Mathf.SmoothStep(0.0f, 1.0f, t));
                
			// x and y are written by two separate rects, each keeping the current width and
			// height.
			image.GetComponent<GUITexture>().pixelInset = new Rect(newpos.x,image.GetComponent<GUITexture>().pixelInset.y,image.GetComponent<GUITexture>().pixelInset.width,image.GetComponent<GUITexture>().pixelInset.height);
			image.GetComponent<GUITexture>().pixelInset = new Rect(image.GetComponent<GUITexture>().pixelInset.x,newpos.y,image.GetComponent<GUITexture>().pixelInset.width,image.GetComponent<GUITexture>().pixelInset.height);
            yield return null;
        }        
    }
    
    /// <summary>
    /// Unity calls OnMouseDown and OnMouseDrag for presses on this object's collider. The press
    /// only records the starting point.
    /// </summary>
    public virtual void OnMouseDown()
    {
        Vector3 mousePosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
     
        prevPoint = mousePosition;       
    }
    
    public virtual void OnMouseDrag()
    {
        // Horizontal drag divided by 5 becomes degrees of Y rotation, clamped to plus or minus 5
        // per event. Moving right from x 100 to 140 gives -8, which is clamped to -5.
        Vector3 mousePosition = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        speed = (prevPoint.x - mousePosition.x)/5;
        
        if(speed>5)
        	speed = 5;
        if(speed<-5)
        	speed = -5;
        transform.Rotate(0, speed 
                                       , 0);
        // Vertical drag moves SmoothFollowCopy.zCor by a twentieth of the pixel change, so moving
        // up 40 pixels adds 2.
        SmoothFollowCopy.zCor -= (prevPoint.y - mousePosition.y)/20;
        prevPoint = mousePosition;
    }
}
