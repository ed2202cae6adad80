using UnityEngine;

public class Enemy : MonoBehaviour {

	public float fullStrength;
	public float currStrength;
	// Use this for initialization
	void Start () 
	{

		setFullStrength();
	}
	
	// Update is called once per frame
	void Update () {

		if(currStrength<=0)
		{
			//died Blast the enemy car		
			currStrength = 1000;//dirty fix;
			//Add Coin
			CoinManager.delegateObject.addCoinAt(new Vector3(transform.position.x,-4.25f,transform.position.z));

			transform.rotation = Quaternion.Euler(60,0,0);			

			// The wreck is tossed up and behind the camera over 3 seconds.
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x,25,-5), "time", 3.0));
		}

	}

	public void setFullStrength()
	{
		currStrength = fullStrength;
	}
}
