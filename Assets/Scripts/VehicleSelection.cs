/*
 * Holds coroutines that glide a GUITexture inset or a label toward a target position with eased
 * motion, and logs the screen size on Start. Both movers halve the requested time, then ease from
 * the current position each frame, and print the elapsed time when they finish.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class VehicleSelection : MonoBehaviour
{
	public AudioClip bgMusic;

	public Transform[] carPrefab;

	public Vehicle player;

	public Font font;

	public Transform labelPrefab;

	public GUITexture alert;

	private AudioSource backgroundMusic;

	public GUITexture btn1;
	public GUITexture btn2;
	public GUITexture btn3;

	private AKLabel speedLabel;

	private AKLabel scoreLabel;

	private AKLabel distanceLabel;

	public virtual void Start()
	{
		print("Width: " + Screen.width + " Height: " + Screen.height);
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator SmoothMoveImage(GUITexture image, Vector2 endpos, float seconds)
	{
		float t = 0.0f;

		seconds /= 2.0f;

		float orgSeconds = seconds;

		float diff = Time.time;

		Vector2 newpos;

		while (t <= 1.0f)
		{
			// The divisor grows each frame, so the steps in t shrink. For example, seconds 2
			// becomes 1; after one 0.02 s frame, t is 0.02 and the divisor is about 1.034.
			t += Time.deltaTime / seconds;
			seconds += orgSeconds / 29.5f;
			// Lerping from the current position rather than the start compounds the easing. Once t
			// passes 1, SmoothStep clamps to 1, so the final frame lands exactly on endpos.
			newpos = Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().pixelInset.x, image.GetComponent<GUITexture>().pixelInset.y), endpos, Mathf.SmoothStep(0.0f, 1.0f, t));

			Rect inset = image.GetComponent<GUITexture>().pixelInset;
			inset.x = newpos.x;
			image.GetComponent<GUITexture>().pixelInset = inset;
			inset = image.GetComponent<GUITexture>().pixelInset;
			inset.y = newpos.y;
			image.GetComponent<GUITexture>().pixelInset = inset;

			yield return null;
		}
		print(Time.time - diff);
	}

	public virtual IEnumerator SmoothMoveText(AKLabel label, Vector2 endpos, float seconds)
	{
		float t = 0.0f;

		seconds /= 2.0f;

		float orgSeconds = seconds;

		float diff = Time.time;

		Vector2 newpos;

		while (t <= 1.0f)
		{
			t += Time.deltaTime / seconds;
			seconds += orgSeconds / 29.5f;
			// This uses the same easing as SmoothMoveImage, applied to the label's position
			// through setPosition.
			newpos = Vector2.Lerp(label.position, endpos, Mathf.SmoothStep(0.0f, 1.0f, t));

			label.setPosition(newpos);

			yield return null;
		}
		print(Time.time - diff);
	}

	public virtual void Main()
	{
	}
}
