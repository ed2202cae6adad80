/*
 * Shows a theme shop screen: on start it slides two frame textures open, puts price labels on
 * three theme buttons and a cash label, and hides the price label of each theme already owned.
 * Each frame, Update polls shared static flags that other scripts can set. A nonzero navigate
 * slides the frames shut, and when that tween finishes navigatenow loads the chosen scene.
 * buyThemeFlag drives a purchase dialog for the theme number in currentPurchase: 1 opens it, 0
 * closes it, and 2 closes it while recording ownership and deducting the price from the cash
 * stored in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ThemeSelection : MonoBehaviour
{
	public GUITexture btn2;

	public GUITexture btn3;

	public GUITexture btn4;

	public GUITexture frameRight;

	public GUITexture frameLeft;

	[NonSerialized]
	public static int navigate;

	[NonSerialized]
	public static int navigateBackUp;

	public AudioClip closeSound;

	public Transform alertGroup;

	public GUITexture buyButton;

	public GUITexture getcoinsButton;

	[NonSerialized]
	public static int buyThemeFlag;

	[NonSerialized]
	public static int currentPurchase;

	private AKLabel alertLabel;

	private AKLabel theme2PriceLabel;

	private AKLabel theme3PriceLabel;

	private AKLabel theme4PriceLabel;

	public Transform labelPrefab;

	public AudioClip cashSound;

	private AKLabel cashLabel;

	private int availableCash;

	[NonSerialized]
	public static int[] cashPack;

	[NonSerialized]
	public static float[] packPrice;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("option4") == 2)
		{
			GetComponent<AudioSource>().volume = 0f;
		}
		cashPack = new int[10];
		cashPack[1] = 20000;
		cashPack[2] = 20000;
		cashPack[3] = 55000;
		cashPack[4] = 75000;
		buyThemeFlag = 0;
		alertGroup.gameObject.SetActive(false);
		// Scales the font with screen width against 1024 using integer division: 800 pixels gives
		// 20*800/1024 = 15, while 480 gives 9, which is raised to the minimum of 12.
		int font_scale = 20 * Screen.width / 1024;
		if (font_scale < 12)
		{
			font_scale = 12;
		}
		// Converts the button's pixel inset, measured from the bottom-left corner, into
		// screen-centred coordinates 45% across and 28% up the button.
		theme2PriceLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn2.pixelInset.x + btn2.pixelInset.width * 0.45f), -Screen.height / 2f + btn2.pixelInset.y + btn2.pixelInset.height * 0.28f, 1f), $"{cashPack[2]:F0}", font_scale);
		theme2PriceLabel.setAnchor(TextAnchor.MiddleLeft);
		theme2PriceLabel.setAlignment(TextAlignment.Center);
		theme3PriceLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn3.pixelInset.x + btn3.pixelInset.width * 0.45f), -Screen.height / 2f + btn3.pixelInset.y + btn2.pixelInset.height * 0.28f, 1f), $"{cashPack[3]:F0}", font_scale);
		theme3PriceLabel.setAnchor(TextAnchor.MiddleLeft);
		theme3PriceLabel.setAlignment(TextAlignment.Center);
		theme4PriceLabel = new AKLabel(labelPrefab, new Vector3(-Screen.width / 2f + (btn4.pixelInset.x + btn4.pixelInset.width * 0.45f), -Screen.height / 2f + btn4.pixelInset.y + btn2.pixelInset.height * 0.28f, 1f), $"{cashPack[4]:F0}", font_scale);
		theme4PriceLabel.setAnchor(TextAnchor.MiddleLeft);
		theme4PriceLabel.setAlignment(TextAlignment.Center);
		GetComponent<AudioSource>().PlayOneShot(closeSound);
		iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(1f, frameRight.pixelInset.y, 10f), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(-1f, frameRight.pixelInset.y, 10f), "easetype", iTween.EaseType.easeInSine, "time", 0.5f));
		alertLabel = new AKLabel(labelPrefab, new Vector3(15 * Screen.width / 1024, 42 * Screen.height / 768, 7f), $"DO YOU WANT TO BUY THIS ITEM FOR \n{1231:F0} CASH?", font_scale * 1.3f);
		alertLabel.setAnchor(TextAnchor.MiddleLeft);
		alertLabel.setAlignment(TextAlignment.Center);
		alertLabel.setActive(false);
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		cashLabel = new AKLabel(labelPrefab, new Vector3(Screen.width / 2f - font_scale * 5f, 140 * Screen.height / 320, 1f), $"{(float)availableCash:F0}", font_scale * 1.3f);
		cashLabel.setAnchor(TextAnchor.MiddleCenter);
		cashLabel.setAlignment(TextAlignment.Center);
		// Builds the key "themeStatus_2"; a stored 1 marks the theme as owned, so its price label
		// is hidden.
		if (PlayerPrefs.GetInt($"{$"themeStatus_{2:F0}"}") == 1)
		{
			theme2PriceLabel.setActive(false);
		}
		if (PlayerPrefs.GetInt($"{$"themeStatus_{3:F0}"}") == 1)
		{
			theme3PriceLabel.setActive(false);
		}
		if (PlayerPrefs.GetInt($"{$"themeStatus_{4:F0}"}") == 1)
		{
			theme4PriceLabel.setActive(false);
		}
	}

	public virtual void navigatenow()
	{
		// Each branch loads its scene and resets the code; any other value does nothing.
		if (navigateBackUp == 1)
		{
			Application.LoadLevel("VehicleSelection");
			navigateBackUp = 0;
		}
		if (navigateBackUp == 2)
		{
			Application.LoadLevel("GamePlay_1");
			navigateBackUp = 0;
		}
		if (navigateBackUp == 3)
		{
			Application.LoadLevel("Shop");
			navigateBackUp = 0;
		}
	}

	public virtual void checkNavigationButtons()
	{
		if (navigate != 0)
		{
			// Because the code is saved and navigate is zeroed, later frames skip this block while
			// the 0.3-second tween runs.
			navigateBackUp = navigate;
			navigate = 0;
			GetComponent<AudioSource>().PlayOneShot(closeSound);
			// Only this tween names a completion callback, so navigatenow runs once when the right
			// frame arrives.
			iTween.MoveTo(frameRight.gameObject, iTween.Hash("position", new Vector3(0f, frameRight.pixelInset.y, 10f), "easetype", iTween.EaseType.easeInSine, "time", 0.3f, "oncompletetarget", base.gameObject, "oncomplete", "navigatenow"));
			iTween.MoveTo(frameLeft.gameObject, iTween.Hash("position", new Vector3(0f, frameRight.pixelInset.y, 10f), "easetype", iTween.EaseType.easeInSine, "time", 0.3f));
		}
	}

	public virtual void Update()
	{
		bool active = true;
		checkNavigationButtons();
		// Checking activeSelf makes each transition fire once: after the group is shown or hidden,
		// the condition stops holding until the flag changes.
		if (buyThemeFlag == 1 && !alertGroup.gameObject.activeSelf)
		{
			showAlert();
		}
		if (buyThemeFlag == 0 && alertGroup.gameObject.activeSelf == active)
		{
			alertGroup.gameObject.SetActive(false);
			alertLabel.setActive(false);
		}
		// The flag stays at 2, but hiding the group here keeps this branch from running again, so
		// the price is deducted once per confirmation.
		if (buyThemeFlag == 2 && alertGroup.gameObject.activeSelf == active)
		{
			alertGroup.gameObject.SetActive(false);
			alertLabel.setActive(false);
			switch (currentPurchase)
			{
			case 2:
				theme2PriceLabel.setActive(false);
				break;
			case 3:
				theme3PriceLabel.setActive(false);
				break;
			case 4:
				theme4PriceLabel.setActive(false);
				break;
			}
			PlayerPrefs.SetInt($"{$"themeStatus_{currentPurchase:F0}"}", 1);
			GetComponent<AudioSource>().PlayOneShot(cashSound);
			// Reads the stored cash fresh rather than using availableCash; updateCash then reloads
			// the field and label from the new value.
			PlayerPrefs.SetInt("availableCash", PlayerPrefs.GetInt("availableCash") - cashPack[currentPurchase]);
			updateCash();
		}
	}

	public virtual void updateCash()
	{
		availableCash = PlayerPrefs.GetInt("availableCash", 0);
		cashLabel.setString($"{(float)availableCash:F0}");
	}

	public virtual void showAlert()
	{
		// With enough stored cash the dialog enables the buy button and sets alert code 7.
		// Otherwise it shows the full price prompt, enables the get-coins button instead and sets
		// code 8.
		if (PlayerPrefs.GetInt("availableCash") >= cashPack[currentPurchase])
		{
			alertLabel.setString($"{cashPack[currentPurchase]:F0}");
			alertLabel.setActive(true);
			StaticAlertGUI.currentAlert = 7;
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = true;
			getcoinsButton.enabled = false;
		}
		else
		{
			alertLabel.setString($"{$"DO YOU WANT TO BUY THIS ITEM FOR \n{cashPack[currentPurchase]:F0} CASH?"}");
			alertGroup.gameObject.SetActive(true);
			buyButton.enabled = false;
			getcoinsButton.enabled = true;
			StaticAlertGUI.currentAlert = 8;
			alertLabel.setActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
