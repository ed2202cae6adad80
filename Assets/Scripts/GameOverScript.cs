/*
 * Shows a game-over screen with lifetime totals for cars destroyed, coins collected and distance,
 * and animates the amounts gained this run counting up. The updateLabels coroutine reads the
 * starting totals saved in PlayerPrefs and subtracts them from the current totals. It then ticks
 * distance, coins and cars in turn, and setFinalLabels snaps every label to its exact value. Awake
 * stores the instance in the static @delegate for other code to reach. Monitor.alertStatus is 1
 * while the counting runs.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class GameOverScript : MonoBehaviour {
    
	public Text carsDestroyedLabel;
    public Text coinsCollectedLabel;
    public Text distanceLabel;
    public Text currCarsDestroyedLabel;
    public Text currCoinsCollectedLabel;
    public Text currDistanceLabel;

    private int prevCarsDestroyed;
    private int prevCoinsCollected;
    private int prevDistance;
    private int currCarsDestroyed;
    private int currCoinsCollected;
    private int currDistance;

    [System.NonSerialized]
    public static GameOverScript @delegate;

    public virtual void Awake() {
        @delegate = this;
    }

    public virtual void Start() {
        // On MainScreen only the lifetime totals are shown, because no run amounts are computed
        // there.
        if (Application.loadedLevelName == "MainScreen") updateHeaderLabels();
    }

    public virtual IEnumerator updateLabels() {
        JCBridge.LaunchAdInterstitial();
        // This is reset to 0 only once the coroutine reaches its end.
        Monitor.alertStatus = 1;
        prevCarsDestroyed = PlayerPrefs.GetInt("startingCarsDestroyed");
        prevCoinsCollected = PlayerPrefs.GetInt("startingCoinsCollected");
        prevDistance = PlayerPrefs.GetInt("startingDistance");
        // Run amount is the current total minus the starting snapshot, e.g. 5200 - 4000 = 1200.
        // PlayerPrefs.GetInt returns 0 for a missing key.
        currCarsDestroyed = PlayerPrefs.GetInt("totalCarsDestroyed") - prevCarsDestroyed;
        currCoinsCollected = PlayerPrefs.GetInt("totalCoinsCollected") - prevCoinsCollected;
        currDistance = PlayerPrefs.GetInt("totalDistance") - prevDistance;
        // Dividing by 1000 with F2 turns 1200 into "1.20 Kms".
        distanceLabel.text = string.Format("{0:F2} Kms", prevDistance / 1000f);
        coinsCollectedLabel.text = string.Empty + prevCoinsCollected;
        carsDestroyedLabel.text = string.Empty + prevCarsDestroyed;
        yield return new WaitForSeconds(0.5f);
        {
            float i = 0;
            // The step is currDistance/30, so 1200 steps by 40 and ticks 31 times, 0 through 1200.
            // The > 0 guard matters because a zero step would never end the loop.
            while (currDistance > 0 && i <= currDistance) {
                currDistanceLabel.text = string.Format("{0:F2} Kms", i / 1000f);
                distanceLabel.text = string.Format("{0:F2} Kms", (prevDistance + i) / 1000f);
                if (AudioManager.@delegate != null) AudioManager.@delegate.playTick();
                yield return new WaitForSeconds(0.05f);
                i += currDistance / 30f;
            }
        }
        // Float steps can stop short of the end, so the exact values are written here.
        currDistanceLabel.text = string.Format("{0:F2} Kms", currDistance / 1000f);
        distanceLabel.text = string.Format("{0:F2} Kms", PlayerPrefs.GetInt("totalDistance") / 1000f);
        yield return new WaitForSeconds(0.2f);
        {
            float i = 0;
            // With zero coins the step is 1, giving one tick showing 0.
            while (i <= currCoinsCollected) {
                currCoinsCollectedLabel.text = string.Empty + (int)(i);
                coinsCollectedLabel.text = string.Empty + (prevCoinsCollected + (int)(i));
                if (AudioManager.@delegate != null) AudioManager.@delegate.playTick();
                yield return new WaitForSeconds(0.05f);
                // Below 25 it counts by one; otherwise about 25 steps, e.g. 100 coins step by 4.
                i += currCoinsCollected >= 25 ? currCoinsCollected / 25f : 1;
            }
        }
        currCoinsCollectedLabel.text = string.Empty + currCoinsCollected;
        coinsCollectedLabel.text = string.Empty + PlayerPrefs.GetInt("totalCoinsCollected");
        yield return new WaitForSeconds(0.2f);
        {
            float i = 0;
            while (i <= currCarsDestroyed) {
                currCarsDestroyedLabel.text = string.Empty + (int)(i);
                carsDestroyedLabel.text = string.Empty + (prevCarsDestroyed + (int)(i));
                if (AudioManager.@delegate != null) AudioManager.@delegate.playTick();
                yield return new WaitForSeconds(0.05f);
                i += currCarsDestroyed >= 25 ? currCarsDestroyed / 25f : 1;
            }
        }
        currCarsDestroyedLabel.text = string.Empty + currCarsDestroyed;
        carsDestroyedLabel.text = string.Empty + PlayerPrefs.GetInt("totalCarsDestroyed");
        Monitor.alertStatus = 0;
        // Rewrites the headers from PlayerPrefs and the run labels from the computed amounts.
        setFinalLabels();
    }

    public virtual void setFinalLabels() {
        updateHeaderLabels();
        currCarsDestroyedLabel.text = string.Empty + currCarsDestroyed;
        currCoinsCollectedLabel.text = string.Empty + currCoinsCollected;
        currDistanceLabel.text = string.Format("{0:F2} Kms", currDistance / 1000f);
    }

    public virtual void updateHeaderLabels() {
        carsDestroyedLabel.text = string.Empty + PlayerPrefs.GetInt("totalCarsDestroyed");
        coinsCollectedLabel.text = string.Empty + PlayerPrefs.GetInt("totalCoinsCollected");
        distanceLabel.text = string.Format("{0:F2} Kms", PlayerPrefs.GetInt("totalDistance") / 1000f);
        // Keeps Monitor's spendable coin count equal to the lifetime coin total.
        Monitor.coinsAvailable = PlayerPrefs.GetInt("totalCoinsCollected");
    }

    public virtual void Update() {
    }

    public virtual void Main() {
    }
}
