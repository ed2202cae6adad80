/*
 * Maps one touch zone to GamePlay.inputVertical: -1 while touched, 0 otherwise. Start always
 * destroys the right button. Unless option1 and option2 are both 2, it also removes the left
 * button and itself; otherwise it makes the left button transparent after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Controls_Accel_3 : MonoBehaviour {
 public GUITexture leftbutton;
 public GUITexture rightbutton;
 private Texture2D leftbuttonnormal;
 public Texture2D leftbuttonglow;
 private Texture2D rightbuttonnormal;
 public Texture2D rightbuttonglow;
 private bool notExecuted = true;
 private bool changeToZero=false;
 private bool allowToChangeY = true;
 public virtual IEnumerator Start() {
  leftbuttonnormal = leftbutton.texture as Texture2D;
  rightbuttonnormal =rightbutton.texture as Texture2D;
  // This happens whatever the options are; Update reads only the left button.
  Destroy(rightbutton);
  if(PlayerPrefs.GetInt("option1") != 2 || PlayerPrefs.GetInt("option2") != 2 ){
   Destroy(leftbutton);
   Destroy(this);
  }else{
   yield return new WaitForSeconds(2.5f);
   // Transparent black hides the texture, but Update checks only HitTest and enabled, not color,
   // so the zone keeps responding.
   leftbutton.color = new Color(0f, 0f, 0f, 0f);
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
   // A Stationary touch falls through every phase check and keeps the last value written.
   for(var i = 0;i < (Input.touchCount);i++){
    var touch = Input.GetTouch(i);
    if(leftbutton.HitTest(touch.position) && leftbutton.enabled == pressed){
     held = true;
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
    }
   }
   // A finger that slid off the button and stays down, or lifted elsewhere, releases it.
   if(!held){
    leftbutton.texture = leftbuttonnormal;
    GamePlay.inputVertical = 0;
   }
  }
  else{
   // After 0.05 seconds, the input is set to 0 only if no Began or Moved touch reset changeToZero
   // first.
   changeToZero = true;
   StartCoroutine(waitBeforeChangingToZero());
   leftbutton.texture =leftbuttonnormal;
  }
 }
}
