/*
 * Turns two on-screen touch buttons into GamePlay.inputVertical: -1 while the left one is touched,
 * 1 for the right, 0 otherwise. Start removes this component and both buttons unless the saved
 * options option1 and option2 are both 1. When no finger is down, a short coroutine clears the
 * input after 0.05 seconds unless a new press arrives first.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Controls_Accel_1 : MonoBehaviour {
 public GUITexture leftbutton;
 public GUITexture rightbutton;
 private Texture2D leftbuttonnormal;
 public Texture2D leftbuttonglow;
 private Texture2D rightbuttonnormal;
 public Texture2D rightbuttonglow;
 private bool notExecuted = true;
 private bool changeToZero;
 private bool allowToChangeY = true;
 public virtual void Start() {
  leftbuttonnormal = leftbutton.texture as Texture2D;
  rightbuttonnormal =rightbutton.texture as Texture2D;
  // PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved this branch runs and the
  // buttons are removed.
  if(PlayerPrefs.GetInt("option1") != 1 || PlayerPrefs.GetInt("option2") != 1 ){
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
   // Each touch over a button overwrites the input, so the last one in the list wins: a left Moved
   // followed by a right Began in the same frame leaves 1.
   for(var i = 0;i < (Input.touchCount);i++){
    var touch = Input.GetTouch(i);
    if(leftbutton.HitTest(touch.position) && leftbutton.enabled == pressed){
     held = true;
     // A Stationary touch matches none of these phases, so it keeps whatever value an earlier
     // Began or Moved set.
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
   // A new waiting coroutine starts on every frame without touches. Each one zeroes the input only
   // if no Began or Moved press has cleared changeToZero in the meantime.
   changeToZero = true;
   StartCoroutine(waitBeforeChangingToZero());
   leftbutton.texture =leftbuttonnormal;
   rightbutton.texture = rightbuttonnormal;
  }
 }
}
