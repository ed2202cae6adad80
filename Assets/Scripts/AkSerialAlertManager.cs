/*
 * Runs the same queue-and-slide cycle as AkPopUpManager, but with its own static queue, colour and
 * flag, and a Text set in the inspector instead of one found at Start. Start must run before
 * anything adds to messages. Update starts a cycle when messages wait and the flag is 0, and
 * startPopUp and endPopUp chain through iTween callbacks until the queue empties.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class AkSerialAlertManager : MonoBehaviour
{
	//Statics
	[System.NonSerialized]
	public static UnityScript.Lang.Array messages;
	[System.NonSerialized]
	public static Color color;
	[System.NonSerialized]
	public static int popUpFlag;
	
	//Public Members
	public Text messageText;
	
	//Private Members
	private Vector3 originalPosition;
	private Image imageComponent;
	private RectTransform rectTransform;
	private Vector3 sizeDelta;

    public AkSerialAlertManager()
	{
	}

	public virtual void Start()
	{
		imageComponent = (Image)transform.GetComponent(typeof(Image));
		// Reapplied on each message, so a colour set elsewhere lasts only until the next one.
		color = imageComponent.color;
		messages = new UnityScript.Lang.Array();
		originalPosition = transform.position;
		popUpFlag = 0;
		rectTransform = (RectTransform)transform;
		sizeDelta = new Vector3(rectTransform.sizeDelta.x * rectTransform.localScale.x, rectTransform.sizeDelta.y * rectTransform.localScale.y, 0);
		transform.position = new Vector3(originalPosition.x, Screen.height + sizeDelta.y, originalPosition.z);
	}
	
	public virtual void Update()
	{
		if (((messages.length > 0) && (popUpFlag == 0)))
		{
			// Set first so no second cycle starts while the panel is moving.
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
				messageText.text = ((string)((value is string) ? value : Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string))));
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
		// After a 1 second hold the panel slides up, then startPopUp takes the next message or
		// ends the cycle.
		iTween.MoveTo(gameObject, iTween.Hash("delay", 1f, "position", new Vector3(originalPosition.x, Screen.height + sizeDelta.y, originalPosition.z), "time", 0.85f, "easetype", iTween.EaseType.easeInBack, "oncomplete", "startPopUp", "oncompletetarget", gameObject));
	}
	
	public virtual void Main()
	{
	}
}
