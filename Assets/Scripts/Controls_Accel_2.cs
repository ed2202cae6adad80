/*
 * Maps two touch buttons to GamePlay.inputVertical: the left gives -1, the right gives 1, and
 * release or touching elsewhere gives 0. Start keeps this control only when option1 is 2 and
 * option2 is 1; otherwise it destroys both buttons and the component. After all fingers lift, a
 * coroutine waits 0.05 seconds and then zeroes the input if no press has happened since.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Controls_Accel_2 : MonoBehaviour {
 public GUITexture leftbutton;
 public GUITexture rightbutton;
 private Texture2D leftbuttonnormal;
 public Texture2D leftbuttonglow;
 private Texture2D rightbuttonnormal;
 public Texture2D rightbuttonglow;
 private bool notExecuted = true;
 private bool changeToZero=false;
 private bool allowToChangeY = true;
 public virtual void Start() {
  leftbuttonnormal = leftbutton.texture as Texture2D;
  rightbuttonnormal =rightbutton.texture as Texture2D;
  // Missing keys read as 0, so default settings take this branch and remove the control.
  if(PlayerPrefs.GetInt("option1") != 2 || PlayerPrefs.GetInt("option2") != 1 ){
   Destroy(leftbutton);
   Destroy(rightbutton);
   Destroy(this);
  }
 }
 public virtual IEnumerator waitBeforeChangingToZero() {
  yield return new WaitForSeconds(.05f);
  if(changeToZero) GamePlay.inputVertical = 0;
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
   // Touches are processed in order and each hit overwrites the input; with one finger Moved on
   // the left and another Began on the right, the frame ends at 1.
   for(var i = 0;i < (Input.touchCount);i++){
    var touch = Input.GetTouch(i);
    if(leftbutton.HitTest(touch.position) && leftbutton.enabled == pressed){
     held = true;
     // TouchPhase.Stationary is not handled, so a finger resting on a button keeps the value set
     // when it began or last moved.
     if(touch.phase == TouchPhase.Began){
      leftbutton.texture = leftbuttonglow;
      changeToZero = false;
      GamePlay.inputVertical = -1;
     }
     else if(touch.phase == TouchPhase.Ended){
      leftbutton.texture = leftbuttonnormal;
      GamePlay.inputVertical = 0;
     }else if(touch.phase == TouchPhase.Canceled){
      leftbutton.texture = leftbuttonnormal;
      GamePlay.inputVertical = 0;
     }else if(touch.phase == TouchPhase.Moved){
      leftbutton.texture = leftbuttonglow;
      changeToZero = false;
      GamePlay.inputVertical = -1;
     }
    }else if(rightbutton.HitTest(touch.position)  && rightbutton.enabled == pressed){
     held = true;
     if(touch.phase == TouchPhase.Began){
      rightbutton.texture = rightbuttonglow;
      changeToZero = false;
      GamePlay.inputVertical = 1;
     }
     else if (touch.phase == TouchPhase.Ended) {
      rightbutton.texture = rightbuttonnormal;
      GamePlay.inputVertical = 0;
     }else if(touch.phase == TouchPhase.Canceled){
      rightbutton.texture = rightbuttonnormal;
      GamePlay.inputVertical = 0;
     }else if(touch.phase == TouchPhase.Moved){
      rightbutton.texture = rightbuttonglow;
      changeToZero = false;
      GamePlay.inputVertical = 1;
     }
    }
   }
   // A finger that slid off the buttons and stays down, or lifted elsewhere, releases them.
   if(!held){
    leftbutton.texture = leftbuttonnormal;
    rightbutton.texture = rightbuttonnormal;
    GamePlay.inputVertical = 0;
   }
  }
  else{
   // This runs on each frame with no touches and starts another coroutine every time. Any of them
   // zeroes the input only while changeToZero is still true.
   changeToZero = true;
   StartCoroutine(waitBeforeChangingToZero());
   leftbutton.texture =leftbuttonnormal;
   rightbutton.texture = rightbuttonnormal;
  }
 }
}
