/*
 * Plays a looping riding clip and layers two additive lean clips on it, whose playback position
 * follows the horizontal input read from GamePlay each frame. Setting the static setAnimations
 * flag to 1 makes Update repeat the setup done in Start.
 */
using UnityEngine;
[System.Serializable]
public class AnimationPlaying : MonoBehaviour {
 private AnimationState leanLeft;
 private AnimationState leanRight;
 private float inputSteer;
 private float forwardSteer;
 [System.NonSerialized]
 public static int setAnimations = 0;
 private Animation anim;
 public virtual void Start() {
  anim = transform.GetComponent<Animation>();
  leanLeft = anim["LEFT"];
  leanRight = anim["RIGHT"];
  leanLeft.layer = 10;
  leanRight.layer = 10;
  leanLeft.blendMode = AnimationBlendMode.Additive;
  leanRight.blendMode = AnimationBlendMode.Additive;
  leanLeft.wrapMode = WrapMode.PingPong;
  leanRight.wrapMode = WrapMode.PingPong;
  leanRight.enabled = true;
  leanLeft.enabled = true;
  leanRight.weight = 1.0f;
  leanLeft.weight = 1.0f;
  anim["RIDING1"].wrapMode = WrapMode.Loop;
  anim.Play("RIDING1");
 }
 public virtual void Update() {
  if(setAnimations == 1){
   setAnimations = 0;
   anim = transform.GetComponent<Animation>();
   leanLeft = anim["LEFT"];
   leanRight = anim["RIGHT"];
   leanLeft.layer = 10;
   leanRight.layer = 10;
   leanLeft.blendMode = AnimationBlendMode.Additive;
   leanRight.blendMode = AnimationBlendMode.Additive;
   leanLeft.wrapMode = WrapMode.PingPong;
   leanRight.wrapMode = WrapMode.PingPong;
   leanRight.enabled = true;
   leanLeft.enabled = true;
   leanRight.weight = 1.0f;
   leanLeft.weight = 1.0f;
   anim["RIDING1"].wrapMode = WrapMode.Loop;
   anim.Play("RIDING1");
  }
  // The lerp factor is deltaTime*60, so at 60 fps it is 1 and inputSteer jumps straight to the
  // target. An input of 0.25 gives 1.
  inputSteer = Mathf.Lerp(inputSteer , 4*GamePlay.inputHorizontal , Time.deltaTime*60);
  leanLeft.normalizedTime = -inputSteer;
  leanRight.normalizedTime = inputSteer;
 }
}
