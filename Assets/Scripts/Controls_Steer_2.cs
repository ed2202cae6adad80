/*
 * Turns two touch buttons into the steering value GamePlay.accelX: -0.05 while the left one is
 * held, +0.05 for the right, and 0 on release or when touching elsewhere. Start removes this
 * component and both buttons unless option1 is 2 and option2 is 1. With no fingers down, a
 * coroutine zeroes accelX after 0.05 seconds unless a press comes first.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Controls_Steer_2 : MonoBehaviour {
 public GUITexture leftbutton;
 public GUITexture rightbutton;
 private Texture2D leftbuttonnormal;
 public Texture2D leftbuttonglow;
 private Texture2D rightbuttonnormal;
 public Texture2D rightbuttonglow;
 private bool notExecuted = true;
 /// <summary>
 /// This is the magnitude written to accelX while either button is held; changing it alters
 /// steering strength equally on both sides.
 /// </summary>
 private float steerX = .05f;
 private bool changeToZero=false;
 private bool allowToChangeY = true;
 public virtual void Start() {
  leftbuttonnormal = leftbutton.texture as Texture2D;
  rightbuttonnormal =rightbutton.texture as Texture2D;
  // Unsaved keys read as 0, so default settings remove this control.
  if(PlayerPrefs.GetInt("option1") != 2 || PlayerPrefs.GetInt("option2") != 1 ){
  Destroy(leftbutton);
  Destroy(rightbutton);
  Destroy(this);
  }
 }
 public virtual IEnumerator waitBeforeChangingToZero() {
  yield return new WaitForSeconds(.05f);
  if(changeToZero) GamePlay.accelX =0;
 }
 public virtual IEnumerator allowToChangeYEnable() {
  yield return new WaitForSeconds(.025f);
  allowToChangeY = true;
 }
 public virtual void Update() {
  var pressed = true;
  var count = Input.touchCount;
  if (count > 0){
   var held = false;
   // Later touches overwrite earlier ones: a left Moved and then a right Began in the same frame
   // leave accelX at 0.05.
   for(var i = 0;i < (Input.touchCount);i++){
    var touch = Input.GetTouch(i);
    if(leftbutton.HitTest(touch.position) && leftbutton.enabled == pressed){
     held = true;
     // Stationary touches match no branch, so accelX keeps the value set when the finger began or
     // last moved.
     if(touch.phase == TouchPhase.Began){
      leftbutton.texture = leftbuttonglow;
      changeToZero = false;
      GamePlay.accelX = -steerX;
     }
     else if(touch.phase == TouchPhase.Ended){
      leftbutton.texture = leftbuttonnormal;
      GamePlay.accelX = 0;
     }else if(touch.phase == TouchPhase.Canceled){
      leftbutton.texture = leftbuttonnormal;
      GamePlay.accelX =0;
     }else if(touch.phase == TouchPhase.Moved){
      leftbutton.texture = leftbuttonglow;
      changeToZero = false;
      GamePlay.accelX = -steerX;
     }
    }else if(rightbutton.HitTest(touch.position)  && rightbutton.enabled == pressed){
     held = true;
     if(touch.phase == TouchPhase.Began){
      rightbutton.texture = rightbuttonglow;
      changeToZero = false;
      GamePlay.accelX = steerX;
     }
     else if (touch.phase == TouchPhase.Ended) {
      rightbutton.texture = rightbuttonnormal;
      GamePlay.accelX = 0;
     }else if(touch.phase == TouchPhase.Canceled){
      rightbutton.texture = rightbuttonnormal;
      GamePlay.accelX =0;
     }else if(touch.phase == TouchPhase.Moved){
      rightbutton.texture = rightbuttonglow;
      changeToZero = false;
      GamePlay.accelX = steerX;
     }
    }
   }
   // A finger that slid off the buttons and stays down, or lifted elsewhere, releases them.
   if(!held){
    leftbutton.texture = leftbuttonnormal;
    rightbutton.texture = rightbuttonnormal;
    GamePlay.accelX = 0;
   }
  }
  else{
   // Another coroutine starts on each touch-free frame. Each one clears accelX only if
   // changeToZero is still true when its wait ends.
   changeToZero = true;
   StartCoroutine(waitBeforeChangingToZero());
   leftbutton.texture =leftbuttonnormal;
   rightbutton.texture = rightbuttonnormal;
  }
 }
}
