/*
 * A base class for UI buttons that do their own hit testing each frame against a rectangle built
 * from the RectTransform. It reads touches on Android, iPhone and WP8 players and uses Fire1 with
 * the mouse position elsewhere. Update runs a small state machine in isSelected, wasSelected and
 * isRecting, swaps RawImage textures and Image colors, and shrinks the button with iTween while it
 * is held. It calls empty virtual hooks that subclasses override. The static isSomeoneSelected is
 * shared by every instance, so a drag onto a button only counts after a press began on some
 * button.
 */
using UnityEngine;

[System.Serializable]
public class ButtonListener : MonoBehaviour{
	public bool scaleOnHold = true;
	public Texture heldTexture;
	public Color heldColor;
	protected Color normalColor;
	protected UnityEngine.UI.Image imageComponent;
	protected bool isEnabled;
	protected Texture buttonEnter;
	protected Texture buttonDown;
	protected Texture buttonHold;
	protected Texture buttonClicked;
	protected Texture buttonUp;
	protected Texture buttonExit;
	float ConstantPercentage;
	float ActualHeight;
	float ActualWidth;
	float ActualX;
	float ActualY;
	Vector3 PositionBackUp;
	Vector3 ActualScale;
	protected RectTransform rectTransform;
	protected UnityEngine.UI.RawImage rawImageComponent;
	int heldStatus;
	public static int globalHeldStatus = 0;
	int isRecting;
	[HideInInspector]
	public int isSelected;
	[HideInInspector]
	public int wasSelected;
	int mouseStatus;
	/// <summary>
	/// Shared by all instances: a press landing on any button sets it, and a mouse release or a
	/// frame with no touches clears it; every instance's Start also resets it to 0.
	/// </summary>
	public static int isSomeoneSelected = 0;

	public ButtonListener () {
		ConstantPercentage = 5.5f;
	}
	public virtual void Awake (){
		OnAwake();
	}

	public  virtual void Start (){
		rawImageComponent = ((UnityEngine.UI.RawImage)gameObject.GetComponent(typeof(UnityEngine.UI.RawImage)));
		imageComponent = ((UnityEngine.UI.Image)gameObject.GetComponent(typeof(UnityEngine.UI.Image)));
		isEnabled = true;
		if (imageComponent != null) {
			normalColor = imageComponent.color;
		}
		if (rawImageComponent != null && rawImageComponent.texture != null) {
			buttonUp = rawImageComponent.texture;
			buttonClicked = buttonUp;
			buttonExit = buttonUp;
		}
		if (heldTexture != null) {
			buttonEnter = heldTexture;
			buttonDown = heldTexture;
			buttonHold = heldTexture;
		}
		heldStatus = 0;
		globalHeldStatus = 0;
		isSelected = 0;
		isSomeoneSelected = 0;
		mouseStatus = 0;
		rectTransform = (RectTransform)gameObject.transform;
		ActualScale = rectTransform.localScale;
		// The size is captured once in world units through lossyScale, so the hit rectangle keeps
		// its Start size even while the button is tweened smaller; only its position follows the
		// transform each frame.
		ActualWidth = rectTransform.sizeDelta.x*rectTransform.lossyScale.x;
		ActualHeight = rectTransform.sizeDelta.y*rectTransform.lossyScale.y;
		ActualX = rectTransform.position.x;
		ActualY = rectTransform.position.y;
		OnStart();
	}
	
	public virtual void Update (){
		// OnUpdate runs before the isEnabled check, so a subclass can enable or disable the button
		// for this same frame.
		OnUpdate();
		if (!isEnabled) {
			return;
		}
		float x;
		float y;
		UnityEngine.Rect mRect;
		Vector2 mPos;
		// The rectangle is centred on the transform position: position (400,300) and size 200x100
		// give x from 300 to 500 and y from 250 to 350.
		x = rectTransform.position.x - ActualWidth / 2;
		y = rectTransform.position.y - ActualHeight / 2;
		mRect = new UnityEngine.Rect(x,y,ActualWidth,ActualHeight);
		mPos = new Vector2(0,0);
		// Reset every frame; it becomes 1 only when this frame's input keeps the button pressed,
		// and the block after the input handling uses it to decide selection.
		isRecting = 0;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
			int TouchCount;
			int i;
			Touch[] mytouch;
			TouchCount = UnityEngine.Input.touchCount;
			if (TouchCount > 0) {
				i = 0;
				while (i<Input.touchCount) {
					mytouch = UnityEngine.Input.touches;
					mPos = UnityEngine.Input.GetTouch(i).position;
					if (mytouch[i].phase == TouchPhase.Began) {
						if (mRect.Contains(new Vector2(mPos.x,mPos.y))) {
							isRecting = 1;
							isSomeoneSelected = 1;
							OnButtonDown();
							if (buttonDown != null) {
								rawImageComponent.texture = buttonDown;
							}
						}
					}
					// Stationary and Moved touches keep or start a press only while
					// isSomeoneSelected is set, so a finger that pressed another button can also
					// slide onto this one and select it.
					if (mytouch[i].phase == TouchPhase.Stationary) {
						if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isSomeoneSelected == 1) {
							isRecting = 1;
						}
					}
					if (mytouch[i].phase == TouchPhase.Moved) {
						if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isSomeoneSelected == 1) {
							isRecting = 1;
							OnButtonEnter();
							if (buttonEnter != null) {
								rawImageComponent.texture = buttonEnter;
							}
						}
					}
					// Ended and Canceled are handled the same way: OnButtonUp goes to any button
					// pressed earlier, and a click fires only if the lifting finger is inside the
					// rect of a selected button.
					if (mytouch[i].phase == TouchPhase.Ended) {
						if (wasSelected == 1) {
							OnButtonUp();
							wasSelected = 0;
							if (buttonUp != null) {
								rawImageComponent.texture = buttonUp;
							}
						}
						if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isSelected == 1) {
							isSelected = 0;
							if (scaleOnHold == true) {
								iTween.Stop(gameObject);
								iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale,"time",.5f,"easetype",iTween.EaseType.easeOutElastic));
							}
							OnButtonClicked();
							if (imageComponent != null) {
								imageComponent.color = normalColor;
							}
							if (buttonClicked != null) {
								rawImageComponent.texture = buttonClicked;
							}
						}
					}
					if (mytouch[i].phase == TouchPhase.Canceled) {
						if (wasSelected == 1) {
							OnButtonUp();
							wasSelected = 0;
							if (buttonUp != null) {
								rawImageComponent.texture = buttonUp;
							}
						}
						if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isSelected == 1) {
							isSelected = 0;
							if (scaleOnHold == true) {
								iTween.Stop(gameObject);
								iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale,"time",.5f,"easetype",iTween.EaseType.easeOutElastic));
							}
							OnButtonClicked();
							if (imageComponent != null) {
								imageComponent.color = normalColor;
							}
							if (buttonClicked != null) {
								rawImageComponent.texture = buttonClicked;
							}
						}
					}
					i++;
				}
			}
			else {
				isSomeoneSelected = 0;
			}
		}
		else {
			mPos = UnityEngine.Input.mousePosition;
			// Carries the selection over from the last frame; the drag check below clears it again
			// if the cursor has left the rect.
			if (isSelected == 1) {
				isRecting = 1;
			}
			if (Input.GetButtonDown("Fire1")) {
				mouseStatus = 1;
				if (mRect.Contains(new Vector2(mPos.x,mPos.y))) {
					isRecting = 1;
					isSomeoneSelected = 1;
					OnButtonDown();
					if (buttonDown != null) {
						rawImageComponent.texture = buttonDown;
					}
				}
			}
			if (UnityEngine.Input.GetButtonUp("Fire1")) {
				mouseStatus = 0;
				if (wasSelected == 1) {
					OnButtonUp();
					wasSelected = 0;
					if (buttonUp != null) {
						rawImageComponent.texture = buttonUp;
					}
				}
				if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isSelected == 1) {
					isSelected = 0;
					isRecting = 0;
					if (scaleOnHold == true) {
						iTween.Stop(gameObject);
						iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale,"time",.5f,"easetype",iTween.EaseType.easeOutElastic));
					}
					OnButtonClicked();
					if (imageComponent != null) {
						imageComponent.color = normalColor;
					}
					if (buttonClicked != null) {
						rawImageComponent.texture = buttonClicked;
					}
				}
				// Any mouse release clears the shared flag, after this button's click check has
				// run.
				isSomeoneSelected = 0;
			}
			// While the mouse is held after a press, entering an unselected button fires
			// OnButtonEnter, and leaving clears isRecting so the exit branch below deselects it.
			if (mouseStatus == 1 && isSomeoneSelected == 1) {
				if (mRect.Contains(new Vector2(mPos.x,mPos.y)) && isRecting == 0) {
					isRecting = 1;
					OnButtonEnter();
					if (buttonEnter != null) {
						rawImageComponent.texture = buttonEnter;
					}
				}
				if (!mRect.Contains(new Vector2(mPos.x,mPos.y)) && isRecting == 1) {
					isRecting = 0;
				}
			}
		}
		// If the button moved more than 2 units since the press, for example inside scrolling
		// content, the press is dropped as an exit instead of turning into a click.
		if (wasSelected == 1 && Vector3.Distance(PositionBackUp,rectTransform.position) > 2) {
			isRecting = 0;
		}
		// The move into the selected state runs once: it records the position for the drift check
		// and shrinks the button to 80% over 0.7s.
		if (isRecting == 1) {
			if (isSelected == 0) {
				isSelected = 1;
				wasSelected = 1;
				PositionBackUp = rectTransform.position;
				if (scaleOnHold == true) {
					iTween.Stop(gameObject);
					iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale*.8f,"time",.7f,"easetype",iTween.EaseType.easeOutElastic));
				}
			}
		}
		else {
			// Losing the selection without a click restores the scale, calls OnButtonExit and
			// restores the texture. The Image color is reset only when heldColor has nonzero
			// alpha, which is the only case in which a held color was applied.
			if (isSelected == 1) {
				isSelected = 0;
				if (scaleOnHold == true) {
					iTween.Stop(gameObject);
					iTween.ScaleTo(gameObject,iTween.Hash("scale",ActualScale,"time",.5f,"easetype",iTween.EaseType.easeOutElastic));
				}
				OnButtonExit();
				if (imageComponent != null && heldColor.a != 0) {
					imageComponent.color = normalColor;
				}
				if (buttonExit != null) {
					rawImageComponent.texture = buttonExit;
				}
			}
		}
		// Reached only when a hook called during this frame disabled the button, because the
		// earlier check returns otherwise; it clears the selection and restores the normal
		// visuals.
		if (isEnabled == false) {
			wasSelected = 0;
			isSelected = 0;
			if (imageComponent != null && imageComponent.color != normalColor) {
				imageComponent.color = normalColor;
			}
			if (buttonClicked != null && rawImageComponent.texture != buttonClicked) {
				rawImageComponent.texture = buttonClicked;
				print("rawImageComponentbuttonClicked");
			}
		}
		// Runs every frame the button stays held, reapplying the hold hook, the held texture and
		// the held color.
		if (isSelected == 1) {
			OnButtonHold();
			if (buttonHold != null) {
				rawImageComponent.texture = buttonHold;
			}
			if (imageComponent != null && heldColor.a != 0) {
				imageComponent.color = heldColor;
			}
		}
	}
	
	public virtual void OnAwake (){
	}
	
	public virtual void OnStart (){
	}
	
	public virtual void OnUpdate (){
	}
	
	public virtual void OnButtonEnter (){
	}
	
	public virtual void OnButtonDown (){
	}
	
	public virtual void OnButtonHold (){
	}
	
	public virtual void OnButtonClicked (){
	}
	
	public virtual void OnButtonUp (){
	}
	
	public virtual void OnButtonExit (){
	}
}
