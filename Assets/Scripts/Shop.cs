/*
 * Runs a cash-pack shop screen. Start fills static pack and price tables, puts a price label under
 * each of four buttons, shows the saved balance from PlayerPrefs and slides the two frames in.
 * Each frame, Update polls static fields that other scripts can set. A nonzero navigate plays a
 * closing slide whose completion calls navigatenow to load a scene. cashBoughtFlag switches the
 * backdrop and the purchase alert on and off.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shop : MonoBehaviour
{
	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;
	public GUITexture btn4;

	public GUITexture frameRight;
	public GUITexture frameLeft;

	/// <summary>
	/// Static so other scripts can request leaving. checkNavigationButtons consumes it and resets
	/// it to 0, and navigateBackUp holds the request until the closing animation ends.
	/// </summary>
	[System.NonSerialized] public static int navigate;
	[System.NonSerialized] public static int navigateBackUp;

	public AudioClip closeSound;
	public AudioClip bonusSound;

	AKLabel cashLabel;
	int availableCash;

	public Transform alertGroup;
	public Transform hideBg;

	public Transform labelPrefab;

	AKLabel alertLabel;

	/// <summary>
	/// cashPack and packPrice are parallel tables where entries 1 to 4 match btn1 to btn4. Index 0
	/// and indices 5 to 9 are zero.
	/// </summary>
	[System.NonSerialized] public static int[] cashPack;
	[System.NonSerialized] public static float[] packPrice;
	/// <summary>
	/// -1 shows the backdrop, above 100 applies a purchase and shows the alert, and 1 closes the
	/// alert. Update resets the last two cases to 0.
	/// </summary>
	[System.NonSerialized] public static int cashBoughtFlag;

	public void Start()
	{
		//------------------------
		// Init start
		//------------------------

		// sound/noise on startup
		if (PlayerPrefs.GetInt("option4") == 2) this.GetComponent<AudioSource>().volume = 0;

		// init. screen windows
		alertGroup.gameObject.SetActive(false);
		hideBg.gameObject.SetActive(false);

		cashPack = new int[10] {0,45000,100000,175000,250000,0,0,0,0,0};
		packPrice = new float[10] {0f, 0.99f, 1.99f, 2.99f, 3.99f, 0f, 0f, 0f, 0f, 0f};

		cashBoughtFlag = 0;

		// The font scales with width against 1024 using integer math. A width of 480 gives
		// 9600/1024 = 9, raised to the minimum of 12, while 2048 gives 40.
		int bigFont = 20*Screen.width/1024;
		if (bigFont < 12) bigFont = 12;

		// Converts the button's pixelInset, measured from the bottom-left, to coordinates centred
		// on the screen: horizontally at the button's middle and 2.5% of screen height above its
		// bottom edge. On a 1024x768 screen with inset x 100, width 200 and y 50, this gives
		// (-312, -314.8), and the text reads "45000 - $0.99".
		AKLabel pack1Label = new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + (btn1.pixelInset.x + btn1.pixelInset.width/2f), -Screen.height/2f + btn1.pixelInset.y + Screen.height * 0.025f, 1), string.Format("{0:F0} - ${1:F2}", cashPack[1], packPrice[1]), bigFont);
		pack1Label.setAnchor(TextAnchor.LowerCenter);
		pack1Label.setAlignment(TextAlignment.Center);
		pack1Label.setColor(new Color(0.039215688f,0.039215688f,0.039215688f,1));

		AKLabel pack2Label = new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + (btn2.pixelInset.x + btn2.pixelInset.width/2f), -Screen.height/2f + btn2.pixelInset.y + Screen.height * 0.025f, 1), string.Format("{0:F0} - ${1:F2}", cashPack[2], packPrice[2]), bigFont);
		pack2Label.setAnchor(TextAnchor.LowerCenter);
		pack2Label.setAlignment(TextAlignment.Center);
		pack2Label.setColor(new Color(0.039215688f,0.039215688f,0.039215688f,1));

		AKLabel pack3Label = new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + (btn3.pixelInset.x + btn3.pixelInset.width/2f), -Screen.height/2f + btn3.pixelInset.y + Screen.height * 0.025f, 1), string.Format("{0:F0} - ${1:F2}", cashPack[3], packPrice[3]), bigFont);
		pack3Label.setAnchor(TextAnchor.LowerCenter);
		pack3Label.setAlignment(TextAlignment.Center);
		pack3Label.setColor(new Color(0.039215688f,0.039215688f,0.039215688f,1));

		AKLabel pack4Label = new AKLabel(labelPrefab, new Vector3(-Screen.width/2f + (btn4.pixelInset.x + btn4.pixelInset.width/2f), -Screen.height/2f + btn4.pixelInset.y + Screen.height * 0.025f, 1), string.Format("{0:F0} - ${1:F2}", cashPack[4], packPrice[4]), bigFont);
		pack4Label.setAnchor(TextAnchor.LowerCenter);
		pack4Label.setAlignment(TextAlignment.Center);
		pack4Label.setColor(new Color(0.039215688f,0.039215688f,0.039215688f,1));

		// Falls back to 0 when nothing has been saved yet.
		availableCash = PlayerPrefs.GetInt("availableCash", 0);

		// The y value uses integer math, so a height of 640 gives 140*640/320 = 280 above centre.
		cashLabel = new AKLabel(labelPrefab, new Vector3(Screen.width/2f - bigFont * 5, 140 * Screen.height/320, 1), string.Format("{0:F0}", availableCash), bigFont * 1.3f);
		cashLabel.setAnchor(TextAnchor.MiddleCenter);
		cashLabel.setAlignment(TextAlignment.Center);

		alertLabel = new AKLabel(labelPrefab, new Vector3(0, Screen.height*0.1f, 7), string.Format("PURCHASE SUCCESSFULL"), bigFont * 1.3f);
		alertLabel.setAnchor(TextAnchor.MiddleCenter);
		alertLabel.setAlignment(TextAlignment.Center);
		alertLabel.setActive(false);

		//------------------------
		//INIT END
		//------------------------

		// sound/noise on startup
		this.GetComponent<AudioSource>().PlayOneShot(closeSound);

		// fly buttons
		iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		// Together with the previous call, this slides the frames to x 1 and -1 over 0.5 s.
		// checkNavigationButtons later moves them back to 0.
		iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(-1, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
	}


	/// <summary>
	/// Rereads the stored balance instead of adding a pack amount, so it shows whatever the
	/// purchase code saved. Update calls it when cashBoughtFlag exceeds 100.
	/// </summary>
	public void updateCash()
	{
		availableCash = PlayerPrefs.GetInt("availableCash", 0);

		cashLabel.setString(string.Format("{0:F0}", availableCash));

		this.GetComponent<AudioSource>().PlayOneShot(bonusSound);
	}

	/// <summary>
	/// Coroutine that moves pixelInset toward endpos over seconds*60 frames. The frame count does
	/// not depend on real time. On the step with counter k, counting down from N, it adds
	/// k/(N(N-1)/2) of the starting gap, so steps shrink as it goes. These fractions sum to
	/// (N+1)/(N-1), more than the gap, so the clamps below end the move exactly on endpos. For
	/// example, 0.5 s gives N=30 and a first step of 30/435 of the gap.
	/// </summary>
	public IEnumerator SmoothMoveSides(GUITexture image, Vector2 endpos, float seconds)
	{
		float frame = seconds * 60;
		// A zero gap counts as -1, and the clamp then holds the position at endpos.
		int dirX = (endpos.x - image.GetComponent<GUITexture>().pixelInset.x <= 0) ? -1 : 1;
		int dirY = (endpos.y - image.GetComponent<GUITexture>().pixelInset.y <= 0) ? -1 : 1;
		float smalldx = (endpos.x-image.GetComponent<GUITexture>().pixelInset.x)/ (frame * (frame-1) / 2);
		float smalldy = (endpos.y-image.GetComponent<GUITexture>().pixelInset.y)/ (frame * (frame-1) / 2);

		while (frame > 0)
		{
			Vector2 newpos = new Vector2(image.GetComponent<GUITexture>().pixelInset.x + smalldx * frame, image.GetComponent<GUITexture>().pixelInset.y + smalldy * frame);

			// Each clamp stops overshoot only in the direction of travel.
			if (dirX == 1) { if (newpos.x > endpos.x) newpos.x = endpos.x; }
			if (dirX == -1) { if (newpos.x < endpos.x) newpos.x = endpos.x; }
			if (dirY == 1) { if (newpos.y > endpos.y) newpos.y = endpos.y; }
			if (dirY == -1) { if (newpos.y < endpos.y) newpos.y = endpos.y; }

			image.GetComponent<GUITexture>().pixelInset = new Rect(newpos.x,newpos.y,image.GetComponent<GUITexture>().pixelInset.width,image.GetComponent<GUITexture>().pixelInset.height);

			yield return null;

			frame--;
		}
	}

	/// <summary>
	/// Called by iTween when the closing slide ends. It loads a scene chosen by navigateBackUp and
	/// clears the request.
	/// </summary>
	public void navigatenow()
	{
		//navigateBackUp
		//1: back to main menu
		//2: back to vehicle selection menu
		if (navigateBackUp == 1)
		{
			Application.LoadLevel("Menu");
			navigateBackUp = 0;
		}
		if (navigateBackUp == 2)
		{
			Application.LoadLevel("VehicleSelection");
			navigateBackUp = 0;
		}
	}

	public void checkNavigationButtons()
	{
		// check scene navigation buttons
		if (navigate != 0)
		{
			//1: back to main menu
			//2: back to vehicle selection menu
			navigateBackUp = navigate;
			navigate = 0;

			// sound/noise on leaving
			this.GetComponent<AudioSource>().PlayOneShot(closeSound);

			// Only this tween carries the oncomplete callback, so navigatenow runs once after 0.3
			// s even though both frames move.
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", this.gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(0, frameRight.pixelInset.y, 10), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
		}
	}

	public void Update ()
	{
		// Navigation is checked first. Because both the above-100 and 1 branches reset the flag to
		// 0, the last line also hides the backdrop in the same frame.
		checkNavigationButtons();

		// cash purchase panel
		// after purchase success - cash added, the success alert shown;
		if (cashBoughtFlag > 100) { updateCash(); hideBg.gameObject.SetActive(false); alertGroup.gameObject.SetActive(true); alertLabel.setActive(true); cashBoughtFlag = 0; }
		// close alert window
		if (cashBoughtFlag == 1) { alertGroup.gameObject.SetActive(false); alertLabel.setActive(false); hideBg.gameObject.SetActive(false); cashBoughtFlag = 0; }
		// reserve window
		if (cashBoughtFlag == -1) hideBg.gameObject.SetActive(true);
		if (cashBoughtFlag == 0) hideBg.gameObject.SetActive(false);
	}
}
