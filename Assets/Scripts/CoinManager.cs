/*
 * Spawns a coin or power pickup where an enemy car is destroyed, counts coins and kills, and times
 * active powers. addCoinAt chooses a coin or, through addPowerAt, a power based on the static
 * powerFlag, and addPowerAt resets that flag to 0. Coin.OnTriggerEnter calls coinCollectedAt,
 * which counts coins or switches Monitor.currentPower and restarts finishPower. That coroutine
 * later restores the default weapon and sets powerFlag to 2. Each frame, the running totals add
 * this run's counts to the totals stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class CoinManager : MonoBehaviour {
	public static CoinManager delegateObject;
	public Transform[] powerPrefabs;
	public Transform blastEffect;
	public Transform coinPrefab,coinEffect;
	public Transform[] powerEffects;
	public static float[] trackSpeed;
	public static int coinsCollected, carsDestroyed;
	int prevCoinsCollected, prevCarsDestroyed;
	int prevPower=0;
	public static int totalCoinsCollected, totalCarsDestroyed;
	public static int powerFlag=0; // 0==>No Power 1==>Power To Be Added 2==>Power To Be Ended
	int defaultWeapon;
	void Awake () {
		// Index 0 holds the speed for positions that match no lane, and 1–4 hold the lane speeds.
		trackSpeed = new float[5];
		// Set in Awake so that Coin and Enemy can reach this instance through the static field.
		delegateObject = this;
		defaultWeapon = PlayerPrefs.GetInt ("defaultWeapon");// default weapon	
		powerFlag = 0; //0 if coin, 1 power;
		prevPower=0;
	}

	// Use this for initialization
	void Start () 
	{
		prevCoinsCollected = PlayerPrefs.GetInt("totalCoinsCollected");
		prevCarsDestroyed = PlayerPrefs.GetInt("totalCarsDestroyed");
		coinsCollected = 0;
		carsDestroyed =0;

		Monitor.currentPower = defaultWeapon;

		if(PlayerPrefs.GetInt("justUnlockedPower")!=0)
		{	
			// For example, a stored 1 becomes power 3. finishPowerEight ends it after 8 seconds.
			Monitor.currentPower = PlayerPrefs.GetInt("justUnlockedPower")+2;//extra 2 background weapons
			PlayerPrefs.SetInt("justUnlockedPower",0);
			StopAllCoroutines();
		
			StartCoroutine (finishPowerEight());
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		totalCoinsCollected = prevCoinsCollected+coinsCollected;
		totalCarsDestroyed = prevCarsDestroyed+carsDestroyed;
	}


	public void addCoinAt(Vector3 pos)
	{
		carsDestroyed++;
		Transform obje;
		int lane=0;
		// This is an exact float comparison, so any x other than -3.5, -1, 1 or 3.5 leaves lane 0.
		if(pos.x == -3.5f)
		{
			lane = 1;
		}
		
		if(pos.x == -1)
		{
			lane = 2;
		}
		
		if(pos.x == 1)
		{
			lane = 3;
		}
		
		if(pos.x == 3.5f)
		{
			lane = 4;
		}

		//flash effect
		Instantiate (blastEffect, new Vector3(pos.x,-5f,pos.z), Quaternion.identity);

		//coin or power;

		if(powerFlag==0)//coin
		{
			obje = Instantiate(coinPrefab  , pos , Quaternion.identity);
			Coin co = obje.GetComponent(typeof(Coin)) as Coin;
			co.speed = trackSpeed[lane];
		}

		else if(powerFlag==1)//power
		{
			addPowerAt(pos);
		}
	
	}


	public void addPowerAt(Vector3 pos)
	{
		Transform obje;
		int lane=0;
		if(pos.x == -3.5f)
		{
			lane = 1;
		}
		
		if(pos.x == -1)
		{
			lane = 2;
		}
		
		if(pos.x == 1)
		{
			lane = 3;
		}
		
		if(pos.x == 3.5f)
		{
			lane = 4;
		}


		int powr = 1;
		do{
				// The upper bound is exclusive, so this picks 1..powersUnlocked+2. For example,
				// powersUnlocked 1 gives 1..3. The loop rejects a repeat of the last pick, so
				// powerPrefabs must cover that whole range.
				powr= Random.Range(1,PlayerPrefs.GetInt("powersUnlocked")+3);
			}while(prevPower == powr);

		prevPower= powr;
		obje = Instantiate(powerPrefabs[powr-1]  , pos , Quaternion.identity);
		Coin co = obje.GetComponent(typeof(Coin)) as Coin;
		co.speed = trackSpeed[lane];
		// Later kills spawn coins again until powerFlag is next set to 1.
		powerFlag = 0;
	}


	public IEnumerator finishPower()
	{

		//get weapon details
		int powerDuration=5;
		if(Monitor.currentPower==1)
		{
			powerDuration = PlayerPrefs.GetInt("magnetPowerDuration");
		}
		else if(Monitor.currentPower==2)
		{
			powerDuration = PlayerPrefs.GetInt("coinDoublerPowerDuration");
		}
		else
		{
			powerDuration = PlayerPrefs.GetInt("weaponPowerDuration");
		}


			// A missing PlayerPrefs key reads as 0, which ends the power on the next frame.
			yield return new WaitForSeconds (powerDuration);
			Monitor.currentPower = defaultWeapon;
			powerFlag= 2; //ending flag
	}


	public IEnumerator finishPowerEight()
	{
		//get weapon details
		int powerDuration=8;
		yield return new WaitForSeconds (powerDuration);
		Monitor.currentPower = defaultWeapon;
		powerFlag= 2; //ending flag
	}

	public void coinCollectedAt(Vector3 pos , int num)
	{
			if(num == 0)//normal coin
			{
				coinsCollected++;
				
				if(Monitor.currentPower == 2)
				{
					// Under power 2, each coin counts twice.
					coinsCollected++;
				}
				Instantiate (coinEffect, pos, Quaternion.identity);
			}

			else //power
			{
				Instantiate (powerEffects[num-1], pos, Quaternion.identity);
				Monitor.currentPower = num;
				print(Monitor.currentPower);
				// Cancels any pending timer, so an earlier pickup's timer cannot end this new
				// power early.
				StopAllCoroutines();
				StartCoroutine(finishPower());
			}

	}



}
