/*
 * Shows queued messages one at a time in a panel that slides down from above the screen, holds,
 * and slides back up. Start parks the panel off-screen and sets up the static queue, colour and
 * flag, so other code can add to messages only after Start has run. Update starts a cycle when the
 * queue has items and the flag is 0. startPopUp and endPopUp then call each other through iTween's
 * oncomplete until the queue is empty, which puts the flag back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AkPopUpManager : MonoBehaviour
{
	//Statics
	[System.NonSerialized]
	public static UnityScript.Lang.Array messages;
	[System.NonSerialized]
	public static Color color;
	[System.NonSerialized]
	public static int popUpFlag;
	
	//Public Members
	public Transform messageText;

	//Private Members
	private Vector3 originalPosition;
	private Text textComponent;
	private Image imageComponent;
	private RectTransform rectTransform;
	private Vector3 sizeDelta;

    public AkPopUpManager()
	{
	}

	public virtual void Start()
	{
		textComponent = (Text)messageText.GetComponent(typeof(Text));
		imageComponent = (Image)transform.GetComponent(typeof(Image));
		// The starting colour is kept statically and reapplied for each message.
		color = imageComponent.color;
		messages = new UnityScript.Lang.Array();
		originalPosition = transform.position;
		popUpFlag = 0;
		rectTransform = (RectTransform)transform;
		sizeDelta = new Vector3(rectTransform.sizeDelta.x * rectTransform.localScale.x, rectTransform.sizeDelta.y * rectTransform.localScale.y, 0);
		// Parked at Screen.height plus the panel's scaled height on y, keeping x and z.
		transform.position = new Vector3(originalPosition.x, Screen.height + sizeDelta.y, originalPosition.z);
	}
	
	public virtual void Update()
	{
		if (((messages.length > 0) && (popUpFlag == 0)))
		{
			// Set before startPopUp so later frames do not start a second cycle while one runs.
			popUpFlag = 1;
			startPopUp();
		}
	}
	
	public virtual void startPopUp()
	{
		if ((messages.length > 0))
		{
			{
				var value = messages.shift();
				// Entries that are not strings are coerced to text by the Boo runtime.
				textComponent.text = ((string)((value is string) ? value : Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string))));
			}
			imageComponent.color = color;
			iTween.MoveTo(gameObject, iTween.Hash("position", originalPosition, "time", 0.9f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "endPopUp", "oncompletetarget", gameObject));
		}
		else
		{
			popUpFlag = 0;
		}
	}
	
	public virtual void endPopUp()
	{
		// Holds 1 second in view, then slides up; its oncomplete shows the next message or clears
		// the flag.
		iTween.MoveTo(gameObject, iTween.Hash("delay", 1f, "position", new Vector3(originalPosition.x, Screen.height + sizeDelta.y, originalPosition.z), "time", 0.85f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "startPopUp", "oncompletetarget", gameObject));
	}
	
	public virtual void Main()
	{
	}
}
