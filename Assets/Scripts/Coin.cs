/*
 * Moves a coin (number 0) or power pickup (number above 0) toward -z each unpaused frame and
 * destroys it past z -10; a missed power pickup sets CoinManager.powerFlag to 2. Under power 1,
 * nearby coins home on the player, and power 2 swaps their texture. Touching the PlayerCar reports
 * the pickup to CoinManager.delegateObject.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public float speed;
	public int number;
	public Texture one,two;
	int movingFlag; 

		void Awake () {

		
		}

		// Use this for initialization
		void Start () 
		{
			movingFlag = 0;

		
		}
		
		// Update is called once per frame
		void Update () 
		{
		if(Monitor.isPaused!=1)
		{				
			// A speed left at 0 falls back to 0.01 per frame, so the pickup still advances.
			if(speed==0)
			{

				speed = 0.01f;
			}
			transform.position = new Vector3( transform.position.x , transform.position.y , transform.position.z - speed )	;
			if(transform.position.z <-10)
			{
				if(number > 0){
					
					CoinManager.powerFlag = 2;
				}

				Destroy(gameObject);
			}

			//Magnet Code
			if(number==0 && Monitor.currentPower==1)
			{

				// Only coins between z -3 and 35 start homing. movingFlag is never cleared, so a
				// coin keeps chasing the player after the magnet ends.
				if(transform.position.z <35)
				{

					if(transform.position.z >-3)
					{
					
						movingFlag = 1;
					}

				}
			}
			if(movingFlag==1)
			{
				// Moves at most 50 units per second.
				transform.position = Vector3.MoveTowards(transform.position, Monitor.playerPosition, 1 * Time.deltaTime * 50);
			}




			//Coin Doubler
			if(number==0 && Monitor.currentPower==2)
			{
				transform.GetComponent<Renderer>().material.mainTexture = two;
			}
			if(number==0 && Monitor.currentPower!=2)
			{
				transform.GetComponent<Renderer>().material.mainTexture = one;
			}


			}//ispaused
		
		}//update end

	void OnTriggerEnter(Collider other) 
	{
		if(other.transform.tag == "PlayerCar")
		{
			CoinManager.delegateObject.coinCollectedAt(transform.position , number);
			Destroy(gameObject);
		}

	}

}
