/*
 * Keeps the most recently awakened instance in @delegate and plays the button or tick clip through
 * an AudioSource that it adds to its own object.
 */
using UnityEngine;
[System.Serializable]
public class AudioManager : MonoBehaviour {
 [System.NonSerialized]
 public static AudioManager @delegate;
 public AudioClip button;
 public AudioClip tick;
 public AudioSource source;
 public virtual void Awake() {
  @delegate = this;
  source = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
  source.pitch = 1.0f;
  source.rolloffMode = AudioRolloffMode.Linear;
 }
 public virtual void playButton() {
  source.PlayOneShot(button);
 }
 public virtual void playTick() {
  source.PlayOneShot(tick);
 }
 public virtual void Update() {}
}
