using UnityEngine;

/// <summary>
/// Holds shared game state and drives the alert pop-ups from alertStatus.
/// </summary>
public class Monitor : MonoBehaviour {

	public static int isPaused  ;	     //0==playing, 1== paused, 2 == game over	
	public  bool inApp = true;	     //variable added is inapp or not
	[HideInInspector]
	public static bool shouldFire;
	/// <summary>
	/// Matches CoinManager numbering: 1 magnet, 2 coin doubler, 3 and up weapons.
	/// </summary>
	public static int currentPower;//08==>normal //1 magnet //2 coin booster
	public static int coinsAvailable;
	public Transform blackBg,waitAlert ,alert,confirmAlert;
	public static Vector3 playerPosition;
	public static int animationSliding;
	/// <summary>
	/// States 11 and 13 are one-frame triggers; Update moves them straight to 12 and 14 so the
	/// tween starts once.
	/// </summary>
	public static int alertStatus; //0==>Nothing //10==>waitAlert shown //11==>alert animation start //12==>alert shown //13==>confirmAlert animation start //14==>confirmAlert shown
	public Vector3 alertScale;
	//for alerts
	public static string responseHeading,responseMessage;
	public static bool isInAppAvailable = true;//If the iphone is is able to perform inapp purchases
  
	void Awake () {
	
		isInAppAvailable = inApp;
	}

	// Use this for initialization
	void Start () {
	
		// All pop-ups grow to the confirm alert's editor scale, captured before any tween zeroes
		// it.
		alertScale = confirmAlert.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	




		if(alertStatus == 0)//nothing
		{
			blackBg.gameObject.SetActive(false);
			waitAlert.gameObject.SetActive(false);
			alert.gameObject.SetActive(false);
			confirmAlert.gameObject.SetActive(false);
		}

		if(alertStatus == 10)// Show Wait Alert
		{
			blackBg.gameObject.SetActive(true);
			waitAlert.gameObject.SetActive(true);
			confirmAlert.gameObject.SetActive(false);
			alert.gameObject.SetActive(false);

		}

		if(alertStatus == 11)// Hide Wait Alert And Show Alert
		{
			blackBg.gameObject.SetActive(true);
			waitAlert.gameObject.SetActive(false);
			confirmAlert.gameObject.SetActive(false);
			// Starts from zero scale so the elastic tween grows it in from nothing.
			alert.localScale = new Vector3(0,0,0);
			alert.gameObject.SetActive(true);
			iTween.ScaleTo(alert.gameObject, iTween.Hash("scale", alertScale, "time", 2 , "easetype", iTween.EaseType.easeOutElastic));
			
			alertStatus = 12;

		}

		if(alertStatus == 13)// Hide Wait Alert And Show Confirm
		{
			
			blackBg.gameObject.SetActive(true);
			waitAlert.gameObject.SetActive(false);
			alert.gameObject.SetActive(false);
			
			
			confirmAlert.localScale = new Vector3(0,0,0);
			confirmAlert.gameObject.SetActive(true);
			iTween.ScaleTo(confirmAlert.gameObject, iTween.Hash("scale", alertScale, "time", 2 , "easetype", iTween.EaseType.easeOutElastic));		
			alertStatus = 14;
		}

	}
}
