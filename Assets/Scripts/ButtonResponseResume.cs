/*
 * Shows or hides a pause overlay on each click by flipping the shared Monitor.isPaused flag
 * between 0 and 1. Pausing shows the alert and dark background and animates the alert's scale
 * open. Resuming hides both and collapses the alert. OnStart must run first to record the alert's
 * target scale.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonResponseResume : ButtonListener
{
    public Transform pauseAlert;
    public Transform blackBg;
    private Vector3 alertScale;
    private RectTransform rt;

    public override void OnStart()
    {
        rt = (RectTransform)transform;
        alertScale = pauseAlert.localScale;
    }

    public override void OnButtonClicked()
    {
        if (AudioManager.@delegate != null) AudioManager.@delegate.playButton();

        if (Monitor.isPaused == 0)
        {
            pauseAlert.gameObject.SetActive(true);
            blackBg.gameObject.SetActive(true);
            // Starting from zero y and z makes the tween grow the alert open toward the scale
            // recorded in OnStart.
            pauseAlert.localScale = new Vector3(alertScale.x, 0f, 0f);
            iTween.Stop(pauseAlert.gameObject);
            iTween.ScaleTo(pauseAlert.gameObject, iTween.Hash("scale", alertScale, "time", 0.35f, "easetype", iTween.EaseType.easeOutSine));
            Monitor.isPaused = 1;
        }
        else
        {
            pauseAlert.gameObject.SetActive(false);
            blackBg.gameObject.SetActive(false);
            pauseAlert.localScale = new Vector3(0f, 0f, 0f);
            Monitor.isPaused = 0;
        }
    }
}
