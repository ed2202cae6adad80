/*
 * Runs the endless-road driving loop for the scene. Start reads the chosen car and the options
 * from PlayerPrefs, then spawns two road pieces, the player body, the pool of opponent cars and
 * two looping audio sources. On each unpaused frame, Update turns keyboard or device input into
 * rideFlag, adjusts speed and derives currSpeed from it. It then calls movePlayer, moveRoads,
 * moveOpponents and updateLabels in that order. The world scrolls toward negative z while the
 * player stays near its spawn z, so road pieces and opponents are recycled once they fall behind.
 * A fast collision calls gameFinished, and Update then counts frames before pausing and showing
 * the game-over canvas.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GamePlay : MonoBehaviour
{
	[System.NonSerialized]
	public static float deltaTimeBackUp = 0.025f;
	public AudioClip blastSound;
	public AudioClip brakeSound;
	public AudioClip brake222Sound;
	public AudioClip textSound;
	public AudioClip impactSound;
	/// <summary>
	/// Collision handlers index this by vehiclenumber 1 to 10 using indices 0 to 4, so it must hold
	/// at least five clips.
	/// </summary>
	public AudioClip[] horns;
	/// <summary>
	/// Close overtakes pick Random.Range(0,4), so at least four clips are needed.
	/// </summary>
	public AudioClip[] airSounds;
	public AudioClip bgMusic;
	public AudioClip carEffect;
	public AudioClip highscoreSound;
	public AudioClip cashIncreaseSound;
	public AudioClip cashBonus;
	
	/// <summary>
	/// Start always uses index 0; moveRoads later picks any index other than the current prevRoad.
	/// </summary>
	public Transform[] roadPrefab;
	public Transform fastEffect;
	/// <summary>
	/// Indexed by Random.Range(0,enemyRange), and enemyRange reaches 12, so the highest tier needs
	/// twelve prefabs.
	/// </summary>
	public Transform[] oppVehiclePrefab;
	/// <summary>
	/// Indexed by selectedVehicle-1, where selectedVehicle is 1 to 5 because of the stat tables in
	/// Start.
	/// </summary>
	public Transform[] plrVehiclePrefab;
	
	/// <summary>
	/// A fixed pool: bodies are never destroyed, only moved back into a lane once they pass behind
	/// the player.
	/// </summary>
	public Vehicle[] opponents;
	public Vehicle player;
	
	public Font font;
	public Transform labelPrefab;
	
	//audio objects
	private AudioSource carSound;
	private AudioSource backgroundMusic;
	private float pitch;
	
	//road info
	private Transform firstRoad;
	private Transform secondRoad;
	//track contains 4 lanes. left lane, mid left lane, mid right lane, right lane etc
	//index 0 is unused, using 1-4 scale instead of 0-3
	private float[] trackX;
	//track lane # 0 means empty, 1 means lane withonly 1 vehicle etc
	private int[] trackCount;
	[System.NonSerialized]
	public static float currSpeed;
	/// <summary>
	/// Equal to minVelocity+speed, so it never drops below 0.1 even when stopped.
	/// </summary>
	private float actualCurrSpeed;
	/// <summary>
	/// Equal to actualCurrSpeed*200, so 0.6 shows as 120. Braking sound, steering damping and
	/// highDistance all compare against this value.
	/// </summary>
	private float printedSpeed;
	/// <summary>
	/// Added to the player's z every frame. It stays zero until a fatal collision sets it to that
	/// opponent's speed minus currSpeed.
	/// </summary>
	private float plrSpeed;
	private float xVel;
	//min z position of oppVehicle while initialzing
	private int minZ = 110;
	
	//game status variables
	private float minVelocity;
	private float maxVelocity;
	private float responseVelocityMax;
	private Transform playerParent;
	/// <summary>
	/// The player's throttle level, kept between 0 and 1.5*maxVelocity.
	/// </summary>
	private float speed;
	private float accel;
	private float decel;
	private float targetRotationX;
	private float targetRotationZ;
	private float horSpeedMultiplier;
	private float actualHorSpeedMultiplier;
	/// <summary>
	/// The rideFlag handled last frame. A switch into accelerating resets the pitch tilt target.
	/// </summary>
	private int prevInput;
	/// <summary>
	/// Frames counted after gameOver becomes 1; the game-over screen appears at 150.
	/// </summary>
	private int gameOverDelay;
	
	//road movement variables
	private int tempInt;
	private float distance;
	private int prevRoad;
	private int selectedRoad;
	private float highDistance;
	/// <summary>
	/// Once distanceInMeters passes this value, the next wrap of the first road piece swaps in a
	/// different prefab.
	/// </summary>
	private float roadChangeDistance;
	private int roadChangeFlag;
	public int distanceInMeters;
	public int totalDistance;
	private int coveredDistance;
	private int enemyRange;
	/// <summary>
	/// The distanceInMeters at which updateLabels next spawns a power.
	/// </summary>
	public int powerDistance;
	[System.NonSerialized]
	public static float score;
	
	//score variables
	private float scoreBooster;
	private float boostValue;
	//AKUtilities object
	private AKButton button;
	private Vector2 lastMouseDownPosition;
	
	//input variables
	[System.NonSerialized]
	public static int gameOver;
	private int rideFlag;
	[System.NonSerialized]
	public static float inputVertical;
	[System.NonSerialized]
	public static float inputHorizontal;
	[System.NonSerialized]
	public static float accelX;
	/// <summary>
	/// 1 uses raw device tilt; 2 ramps inputHorizontal by accelX and lets it decay back to zero.
	/// </summary>
	private int steeringControl;
	/// <summary>
	/// Value 2 makes zero vertical input count as accelerating, so only negative input brakes.
	/// </summary>
	private int accelerationControl;
	/// <summary>
	/// Steering smoothed from inputHorizontal in movePlayer; it alone drives the sideways movement.
	/// </summary>
	public float inputX;
	
	//rendering variables
	public Transform gamePlayCanvas;
	public Transform gameOverCanvas;
	private int fontSize;
	private int closeOvertakeCount;
	private int yourScore;
	private int closeOvertakes;
	private int keepAbove100KMH;
	private int oppositeDirection;
	private int totalCash;
	private int selectedVehicle;

	private int totalseconds;
	private int closeOvertakeDelay;
	private int recentOvertakes;
	
	//temporary stuff
	private float speedSelected;
	private float handlingSelected;
	private float brakeSelected;
	
	//temporary stuff... ends
	public bool MobileControls;
	
	[System.NonSerialized]
	public static GamePlay @delegate;
	
	public virtual void Awake()
	{
		// Awake runs before any Start, so other scripts can already reach this instance through
		// @delegate in their own Start.
		MusicPlayingScipt.targetMusicFlag="game";
		@delegate = this;
	}
	
	public virtual void Start()
	{
		Application.targetFrameRate=60;
		gamePlayCanvas.gameObject.SetActive(true);
		gameOverCanvas.gameObject.SetActive(false);
		Monitor.alertStatus=0;
		selectedVehicle=PlayerPrefs.GetInt("selectedCar",1);
		// Stat tables indexed by selectedVehicle 1 to 5; slot 0 is padding. Car 5, for example,
		// gets speed 55, handling 50 and brake 40.
		int[] speedarray = new int[]{ 0, 45, 45, 45, 45, 55 };
		int[] handlingarray = new int[]{ 0, 30, 35, 40, 45, 50 };
		int[] brakearray = new int[]{ 0, 20, 25, 30, 35, 40 };
		speedSelected=speedarray[selectedVehicle];
		handlingSelected=handlingarray[selectedVehicle];
		brakeSelected=brakearray[selectedVehicle];
		steeringControl=PlayerPrefs.GetInt("option1",1);
		accelerationControl=2;
		Monitor.isPaused=0;
		powerDistance=200;
		// coveredDistance holds the lifetime distance at the start of the run, and updateLabels
		// adds this run's meters to it.
		coveredDistance=PlayerPrefs.GetInt("totalDistance");
		// Snapshots the lifetime totals before the run, so per-run gains can be computed against
		// them after gameFinished overwrites the totals.
		PlayerPrefs.SetInt("startingDistance",PlayerPrefs.GetInt("totalDistance"));
		PlayerPrefs.SetInt("startingCoinsCollected",PlayerPrefs.GetInt("totalCoinsCollected"));
		PlayerPrefs.SetInt("startingCarsDestroyed",PlayerPrefs.GetInt("totalCarsDestroyed"));
		trackX=new float[10];
		trackX=new float[5];
		// Lanes use indices 1 to 4, which matches the Random.Range(1,5) calls used for lane picks.
		trackCount=new int[5];
		trackX[1]=-3.5f;
		trackX[2]=-1;
		trackX[3]=1;
		trackX[4]=3.5f;
		speed=0;
		score=0;
		minVelocity=0.1f;
		// A speed stat of 45 gives 0.7875, the same as responseVelocityMax; 55 gives 0.9625.
		maxVelocity=1.75f*speedSelected/100;
		responseVelocityMax=0.7875f;
		// For maxVelocity 0.7875 this is about 0.000328 per frame.
		accel=maxVelocity/2400;
		// Brake 30 gives 45, which later removes 45/3000 = 1.5% of speed per braking frame.
		decel=brakeSelected+15;
		boostValue=0.0005f;
		
		horSpeedMultiplier=0.9f;
		actualHorSpeedMultiplier=horSpeedMultiplier;
		
		gameOver=0;
		// The int overload excludes the max, so the first road change comes at 800 to 1199 meters.
		roadChangeDistance=Random.Range(800,1200);
		prevRoad=0;
		selectedRoad=0;
		firstRoad=Instantiate(roadPrefab[0],new Vector3(0,-5,2),
			Quaternion.identity);
		firstRoad.position=new Vector3(0,-5,2);
		secondRoad=Instantiate(roadPrefab[0],new Vector3(0,-5,2),
			Quaternion.identity);
		// The second piece starts one collider length ahead of the first; speed is still 0 here,
		// so the subtraction has no effect.
		secondRoad.position=new Vector3(firstRoad.position.x,firstRoad.position.y,
			firstRoad.position.z+firstRoad.GetComponent<Collider>().bounds.size.z-speed);
	
		player.body=Instantiate(plrVehiclePrefab[selectedVehicle-1],
			new Vector3(0,0,2.8f),
			Quaternion.identity);
		// The collider-height term is multiplied by zero, so the body sits at the road's y.
		player.body.position=new Vector3(0,
			firstRoad.position.y+(WeaponManager.currentBodyCollider.GetComponent(typeof(Collider))
			as Collider).bounds.size.y*0,player.body.position.z);
		// More lifetime destroyed cars widen the prefab range; 120 destroyed gives enemyRange 6,
		// which picks prefabs 0 to 5.
		if(PlayerPrefs.GetInt("totalCarsDestroyed")<50)
			enemyRange=3;
		else if(PlayerPrefs.GetInt("totalCarsDestroyed")<100)
			enemyRange=5;
		else if(PlayerPrefs.GetInt("totalCarsDestroyed")<150)
			enemyRange=6;
		else if(PlayerPrefs.GetInt("totalCarsDestroyed")<200)
			enemyRange=7;
		else if(PlayerPrefs.GetInt("totalCarsDestroyed")<250)
			enemyRange=9;
		else if(PlayerPrefs.GetInt("totalCarsDestroyed")<300)
			enemyRange=10;
		else
			enemyRange=12;
	
		GameObject opponentParent=new GameObject("Opponents");
		GameObject labelParent=new GameObject("Labels");
		// Each body starts at z -10. moveOpponents moves a body into a lane once its z falls below
		// twice its renderer length behind zero.
		for(int i=0;i<opponents.Length;i++)
		{
			opponents[i].body=Instantiate(oppVehiclePrefab[Random.Range(0,enemyRange)],
				new Vector3(0,-3,-10),Quaternion.identity);
			opponents[i].body.transform.parent=opponentParent.transform;
			opponents[i].blinkCount=0;
		}
		// Scaling the parent stretches every opponent body's z slightly.
		opponentParent.transform.localScale=new Vector3(1,1,1.01f);
	
		GetComponent<AudioSource>().volume=1;
		// option4 set to 2 mutes the sources; the two sources added below copy this volume.
		if(PlayerPrefs.GetInt("option4")==2)
			GetComponent<AudioSource>().volume=0;
		float soundObjVolume=GetComponent<AudioSource>().volume;
		// The engine loop; movePlayer sets its pitch every frame from actualCurrSpeed.
		carSound=gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		carSound.loop=true;
		carSound.playOnAwake=true;
		carSound.clip=carEffect;
		carSound.volume=soundObjVolume;
		carSound.pitch=1;
		if (!carSound.isPlaying)
			carSound.Play();
	
		backgroundMusic=gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		backgroundMusic.loop=true;
		backgroundMusic.playOnAwake=true;
		backgroundMusic.clip=bgMusic;
		backgroundMusic.volume=soundObjVolume*1;
		backgroundMusic.pitch=1;
		// Music only plays when option3 is 1. Update checks the same option again after a pause.
		if(!backgroundMusic.isPlaying&&PlayerPrefs.GetInt("option3")==1)
			backgroundMusic.Play();
	}
	
	/// <summary>
	/// Called from gameFinished. It uses iTween to shake this object's position along x by 0.03
	/// over 0.25 seconds.
	/// </summary>
	public virtual void onCameraShakeComplete()
	{
		Hashtable hashTable=new Hashtable();
		hashTable.Add("x",0.03f);
		hashTable.Add("y",0);
		hashTable.Add("time",0.25f);
		iTween.ShakePosition(transform.gameObject,hashTable);
	}
	
	public virtual void Update()
	{
		if (Monitor.isPaused!=1)
		{
			// Publishes the player position for other scripts before anything moves this frame.
			Monitor.playerPosition=player.body.position;
			// The fast-driving effect tracks the player's x and sits one unit ahead of it in z.
			fastEffect.position=new Vector3(Monitor.playerPosition.x,
				fastEffect.position.y,fastEffect.position.z);
			float zPos=Monitor.playerPosition.z+1;
			fastEffect.position=new Vector3(fastEffect.position.x,
				fastEffect.position.y,zPos);
			// CoinManager sets powerFlag to 2 to ask for another power; allowPowers schedules it
			// and clears the flag.
			if (CoinManager.powerFlag==2)
				allowPowers();
				//INPUT SYSTEM
				//DO drive or brake based on input
				//INPUT
			if (Application.platform!=RuntimePlatform.IPhonePlayer&&
				Application.platform!=RuntimePlatform.Android&&
				Application.platform!=RuntimePlatform.WP8Player)
			{
				inputVertical=Input.GetAxis("Vertical");
				inputHorizontal=Input.GetAxis("Horizontal");
			}
			else
			{
				//STEERING
				if(steeringControl==1)
					inputHorizontal=Input.acceleration.x;
				else if(steeringControl==2)
				{
					// Ramp steering: a sign flip first snaps the value to zero, then accelX is
					// added and the sum clamped to ±1. For example, -0.4 with accelX 0.2 becomes 0
					// and then 0.2.
					if(inputHorizontal < 1&&accelX > 0)
					{
						if(inputHorizontal < 0)
							inputHorizontal=0;
						inputHorizontal+=accelX;
						if(inputHorizontal > 1)
							inputHorizontal=1;
					}
					if(inputHorizontal > -1&&accelX < 0)
					{
						if(inputHorizontal > 0)
							inputHorizontal=0;
						inputHorizontal+=accelX;
						if(inputHorizontal < -1)
							inputHorizontal=-1;
					}
					// With no accelX, the value drifts back to zero by 0.05 per frame, so 0.3
					// takes six frames.
					if(accelX==0)
					{
						if(inputHorizontal > 0)
						{
							inputHorizontal-=0.05f;
							if(inputHorizontal < 0)
								inputHorizontal=0;
						}
						if(inputHorizontal < 0)
						{
							inputHorizontal+=0.05f;
							if(inputHorizontal > 0)
								inputHorizontal=0;
						}
					}
				}
			}
			//ACCELERATION
			if(inputVertical > 0
				||(accelerationControl==2&&inputVertical==0))
				rideFlag=1;
			else if(inputVertical < 0)
				rideFlag=-1;
			else if(inputVertical==0)
				rideFlag=0;
			//ACCELERATION SYSTEM
				//using "rideFlag" as the input command taken
				//"if execution" based on the "rideFlag" command
			if (rideFlag==1)
			{
				//ACCELERATE THE ROAD... or slow down the enemies
				if (prevInput!=1)
					targetRotationX=0;
				scoreBooster+=boostValue;
	
				// Speed grows in bands. It adds 15*accel below a quarter and below a half of
				// responseVelocityMax, 1*accel up to three quarters, and accel up to maxVelocity
				// with fastEffect shown. Beyond that it adds 0.3*accel. With accel 0.000328 the
				// first band adds about 0.0049 per frame and ends after roughly 40 frames.
				if (speed < responseVelocityMax/4)
				{
					speed+=accel*15;
					fastEffect.gameObject.SetActive(false);
					if (speed >= responseVelocityMax/4)
					{
						// Crossing a band threshold kicks the body tilt to 4, which movePlayer
						// then decays.
						targetRotationX=4;
						pitch=pitch*0.87f;
					}
				}
				else if (speed < responseVelocityMax/2)
				{
					speed+=accel*15;
					fastEffect.gameObject.SetActive(false);
					if ((speed >= responseVelocityMax/2))
					{
						targetRotationX=4;
						pitch=pitch*0.87f;
					}
				}
				else if (speed < responseVelocityMax*0.75f)
				{
					speed+=accel*1;
					fastEffect.gameObject.SetActive(false);
					if ((speed >= responseVelocityMax*0.75f))
					{
						targetRotationX=4;
						pitch=pitch*0.87f;
					}
				}
				else if (speed < maxVelocity)
				{
					fastEffect.gameObject.SetActive(true);
					speed+=accel;
				}
				else
					speed+=accel*0.3f;
	
				// For maxVelocity 0.7875 the cap is about 1.18.
				if ((speed > maxVelocity*1.5f))
					speed=maxVelocity*1.5f;
				prevInput=1;
			}
			else if (gameOver==0)
			{
				if (rideFlag==-1)
				{
					targetRotationX=6;
					// The brake clip only plays on frames where the whole milliseconds are odd and
					// the shown speed is above 60, so it repeats while braking.
					if ((int)(Time.time*1000)%2 != 0)
					{
						if (printedSpeed>60)
						{
							GetComponent<AudioSource>().PlayOneShot(brakeSound);
						}
					}
					scoreBooster=0;
					//BREAKING THE ROAD... or speeding up the enemies
					speed-=speed*decel/3000;
					if (speed < 0)
						speed=0;
					prevInput=-1;
				}
				else if (rideFlag==0)
				{
					targetRotationX=2.5f;
	
					// Coasting drains the booster eight times faster than accelerating fills it.
					scoreBooster-=boostValue*8;
					if (scoreBooster < 0)
						scoreBooster=0;
	
					speed-=accel*5;
					if (speed < 0)
						speed=0;
					prevInput=0;
				}
			}
			// minVelocity keeps the world moving at 0.1 even when speed is zero.
			actualCurrSpeed=minVelocity+speed;
			currSpeed=actualCurrSpeed*Time.deltaTime*100/1.66f;
			// movePlayer runs before moveOpponents, so this frame's collision boxes use the
			// player's updated position, and every mover uses the same currSpeed.
			movePlayer();
			moveRoads();
			moveOpponents();
			updateLabels();
			// gameOver becomes 1 during moveOpponents. After 150 more frames the pause flag makes
			// later frames skip this block, so the strip coroutine starts once.
			if (gameOver==1)
			{
				gameOverDelay++;
				if (gameOverDelay >= 150)
				{
					Monitor.isPaused=1;
					gamePlayCanvas.gameObject.SetActive(false);
					gameOverCanvas.gameObject.SetActive(true);
					StartCoroutine(StripManager.@delegate.startNow());
				}
			}
		//temporary stuff
		if ((int)Time.time!=totalseconds)
		{
			totalseconds=(int)Time.time;
			closeOvertakeDelay++;
		}
		// Resumes the loops after a pause; the engine stays silent once the game is over.
		if(!backgroundMusic.isPlaying&&PlayerPrefs.GetInt("option3")==1)
			backgroundMusic.Play();
		if(!carSound.isPlaying&&gameOver==0)
			carSound.Play();
		}
		else
		{
			// While paused, both loops are paused rather than stopped, so playback resumes where
			// it left off.
			if (backgroundMusic.isPlaying)
				backgroundMusic.Pause();
			if (carSound.isPlaying)
				carSound.Pause();
		}
	}
	
	//temporary stuff
	public virtual IEnumerator SmoothScaleImage(GUITexture image,Vector2 endpos,
		float seconds)
	{
		GetComponent<AudioSource>().PlayOneShot(highscoreSound);
		float t = 0;
		seconds/=2;
		var orgSeconds=seconds;
		var diff=Time.time;
		Vector2 newpos;
		float stdDivSecs=29.5f;
		float scl=0.5f;
		var orgWidth=image.GetComponent<GUITexture>().pixelInset.width;
		var orgHeight=image.GetComponent<GUITexture>().pixelInset.height;
		
		while (t <= 1.0)
		{
			//we need to speed up the animation to balance seconds
			t+=Time.deltaTime/seconds;
			seconds+=orgSeconds/stdDivSecs;
			newpos=Vector2.Lerp(new Vector2(image.GetComponent
			<GUITexture>().pixelInset.width,image.GetComponent<GUITexture>().
			pixelInset.height),new Vector2(orgWidth*scl,orgHeight*scl),
				Mathf.SmoothStep(0.0f, 1.0f, t));
			// pixelInset is a Rect value, so each field is written back through its own
			// read-modify-write.
			Rect inset=image.GetComponent<GUITexture>().pixelInset;
			inset.width=newpos.x;
			image.GetComponent<GUITexture>().pixelInset=inset;
			inset=image.GetComponent<GUITexture>().pixelInset;
			inset.height=newpos.y;
			image.GetComponent<GUITexture>().pixelInset=inset;
			yield return null;
		}
		// Logs how long the animation took in real seconds.
		print(Time.time-diff);
	}
	
	/// <summary>
	/// Uses the same slowing t schedule as SmoothScaleImage, moving the inset's x and y toward
	/// endpos from their current values each frame.
	/// </summary>
	public virtual IEnumerator SmoothMoveImage(GUITexture image,Vector2 endpos,
		float seconds)
	{
		float t = 0;
		seconds/=2;
		var orgSeconds=seconds;
		var diff=Time.time;
		Vector2 newpos;
		float stdDivSecs=29.5f;
		
		while (t <= 1.0)
		{
			//we need to speed up the animation to balance seconds
			t+=Time.deltaTime/seconds;
			seconds+=orgSeconds/stdDivSecs;
			newpos=Vector2.Lerp(new Vector2(image.GetComponent<GUITexture>().
			pixelInset.x,image.GetComponent<GUITexture>().pixelInset.y),
				endpos,Mathf.SmoothStep(0.0f, 1.0f, t));
			Rect inset=image.GetComponent<GUITexture>().pixelInset;
			inset.x=newpos.x;
			image.GetComponent<GUITexture>().pixelInset=inset;
			inset=image.GetComponent<GUITexture>().pixelInset;
			inset.y=newpos.y;
			image.GetComponent<GUITexture>().pixelInset=inset;
			yield return null;
		}
	}
	
	/// <summary>
	/// Plays textSound once, then slides the label toward endpos on the same slowing t schedule
	/// through setPosition.
	/// </summary>
	public virtual IEnumerator SmoothMoveText(AKLabel label,Vector2 endpos,
		float seconds)
	{
		GetComponent<AudioSource>().PlayOneShot(textSound);
		float t = 0;
		seconds/=2;
		var orgSeconds=seconds;
		var diff=Time.time;
		Vector2 newpos;
		float stdDivSecs=29.5f;
		
		while (t <= 1.0)
		{
			//we need to speed up the animation to balance seconds
			t+=Time.deltaTime/seconds;
			seconds+=orgSeconds/stdDivSecs;

			newpos=Vector2.Lerp(label.position,
				endpos,Mathf.SmoothStep(0.0f, 1.0f, t));
			label.setPosition(newpos);
			yield return null;
		}
	}
	//temporary stuff ends
	
	//temporary stuff
	public virtual void launchLabels()
	{
	}
	
	//temporary stuff ends
	public virtual void launchButtons()
	{
	}
	
	public virtual void movePlayer()
	{
		float rotationSpeed=Time.deltaTime*5;
		float horizontalSpeed=horSpeedMultiplier*inputHorizontal*
			handlingSelected/100*0.5f;
		if ((inputHorizontal < 0.2f &&
			inputHorizontal > -0.2f))
			horizontalSpeed=0;
		if (gameOver!=0)
			horizontalSpeed=0;
		if (gameOver==1)
			inputHorizontal=0;
		//for smoother movements
		if(inputX < inputHorizontal)
		{
			if (inputHorizontal>0)
				inputX+=inputHorizontal/3;
			if (inputHorizontal<0)
				inputX-=inputHorizontal/3;
			if (inputX > inputHorizontal)
				inputX=inputHorizontal;
		}
		if(inputX > inputHorizontal)
		{
			if (inputHorizontal > 0)
				inputX-=inputHorizontal/3;
			if (inputHorizontal < 0)
				 inputX+=inputHorizontal/3;
			if (inputX < inputHorizontal)
				inputX=inputHorizontal;
		}
		//for not moving when input isnt provided
		if (inputHorizontal==0)
			inputX=0;
		// With handling 40, inputX 1, multiplier 0.9 and 60 fps, this is 0.4*0.9*(100/60)/1.66 ≈
		// 0.36, which the clamp below cuts to 0.2.
		float actualPlayerMovement=1f*handlingSelected/100*inputX*
			horSpeedMultiplier*Time.deltaTime*100/1.66f;
		//LESS STEERING AT LOW SPEEDS
		if (printedSpeed<60)
			actualPlayerMovement*=0.8f*printedSpeed/60;
		if (actualPlayerMovement > 0.2f)
			actualPlayerMovement=0.2f;
		if (actualPlayerMovement <-0.2f)
			actualPlayerMovement=-0.2f;
	
		float rightLimit=3.41f;
		float leftLimit=-3.41f;
		float x=Mathf.Min(Mathf.Max
			(player.body.position.x + actualPlayerMovement, leftLimit),rightLimit);
		// y rides 0.05 above the road. z only changes through plrSpeed, which is nonzero after a
		// fatal crash.
		player.body.position=new Vector3(x, firstRoad.position.y + 
			0.05f+(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.y*0,
			player.body.position.z + plrSpeed);
		
		float rotationZ=50*horizontalSpeed;
		float rotationY=0;
		float rotationX=targetRotationX;
		// The nose tilt eases toward zero by 0.18 per frame, so a kick of 4 fades in about 22
		// frames.
		if (targetRotationX > 0)
			targetRotationX-=0.18f;
		if (targetRotationX < 0)
			targetRotationX+=0.18f;
		if (inputHorizontal > 0.08f)
		{
			rotationZ=7.5f;
			rotationY=5;
			// Restores steering after a side hit set the multiplier to 0.02. It only recovers
			// while the player actively steers, by 0.025 per frame, so about 36 frames.
			if (horSpeedMultiplier < actualHorSpeedMultiplier)
				horSpeedMultiplier+=0.025f;
		}
		else if (inputHorizontal <- 0.08f)
		{
			rotationZ=-7.5f;
			rotationY=-5;
			if (horSpeedMultiplier < actualHorSpeedMultiplier)
				horSpeedMultiplier+=0.025f;
		}
		else if (inputHorizontal < 0.16f && inputHorizontal > -0.16f)
		{
			rotationZ=0;
			rotationY=0;
		}
	
		// At the wall the roll and yaw targets are cleared, so the car straightens while pressed
		// against the edge.
		if (player.body.position.x > 3.4f)
		{
			player.body.position=new Vector3(3.4f,
				player.body.position.y,player.body.position.z);
			rotationZ=0;
			rotationY=0;
		}
		if (player.body.position.x < -3.4f)
		{
			player.body.position=new Vector3(-3.4f,
				player.body.position.y,player.body.position.z);
			rotationZ=0;
			rotationY=0;
		}
		// Only the visible child turns; the collision boxes use the unrotated body position.
		player.body.GetComponent<Links>().actualBody.rotation=Quaternion.Lerp(
			player.body.GetComponent<Links>().actualBody.rotation,
			Quaternion.Euler(rotationX,rotationY,rotationZ),rotationSpeed/1);
		player.body.GetComponent<Links>().wheels.rotation=Quaternion.Lerp(
			player.body.GetComponent<Links>().wheels.rotation,
			Quaternion.Euler(player.body.GetComponent<Links>().wheels.rotation.x,
			rotationY,player.body.GetComponent<Links>().wheels.
			rotation.z),rotationSpeed/1);
		// Engine pitch follows speed, so actualCurrSpeed 0.6 gives pitch 0.7.
		pitch=0.1f+actualCurrSpeed*1f;
		carSound.pitch=pitch;
		// Fifty low-speed body hits start a blink cycle.
		if(player.collisionCount>=50&&player.blinkCount==0)
			player.blinkCount=1;
	//blink mechanism
		if(player.blinkCount!=0)
		{
			if((int)(Time.time*250)%2==0&&
				player.body.gameObject.activeSelf)
				player.body.gameObject.SetActive(false);
			if((int)(Time.time*250)%2==1&&
				!player.body.gameObject.activeSelf)
			{
				player.body.gameObject.SetActive(true);
				player.blinkCount=player.blinkCount+1;
				if (player.blinkCount==3)
					player.body.position=new Vector3(0,
						player.body.position.y,player.body.position.z);
				if (player.blinkCount>=5)
				{
					player.body.gameObject.SetActive(true);
					player.blinkCount=0;
					player.collisionCount=0;
				}
			}
		}
	}
	
	/// <summary>
	/// Builds four player hit boxes once per frame from the current body collider size. The body
	/// box is 65% wide and 60% long and pushed forward a quarter length. The horizontal box is 90%
	/// in both directions. The close box sits half a length back and is 1.1+speed times wide and
	/// 35% long. The back box sits 0.375 lengths back and is 25% long. With width 2 and speed 0.5,
	/// the close box is 3.2 wide.
	/// </summary>
	public virtual void moveOpponents()
	{
		//used these all at once so no time waste because no local definition
		AKCollider plrBodyCollider=new AKCollider(new Vector3(player.body.position.x, 
			player.body.position.y+(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.y/2,
			player.body.position.z+(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.z/4),
			new Vector3((WeaponManager.currentBodyCollider.GetComponent(typeof(Collider))
			as Collider).bounds.size.x*0.65f,(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.y,
			(WeaponManager.currentBodyCollider.GetComponent(typeof(Collider)) as Collider).
			bounds.size.z*0.6f));
		AKCollider plrHorizontalCollider=new AKCollider(new Vector3(player.body.position.x, 
			player.body.position.y+(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.y/2,
			player.body.position.z),new Vector3((WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.x*0.9f,
			(WeaponManager.currentBodyCollider.GetComponent(typeof(Collider)) as Collider).
			bounds.size.y,(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.z*0.9f));
		AKCollider plrCloseCollider=new AKCollider(new Vector3(player.body.position.x, 
			player.body.position.y+(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.y/2,
			player.body.position.z-(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.z/2),
			new Vector3((WeaponManager.currentBodyCollider.GetComponent
			(typeof(Collider)) as Collider).bounds.size.x*(1.1f+speed),
			(WeaponManager.currentBodyCollider.GetComponent(typeof(Collider)) as Collider).
			bounds.size.y,(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.z*0.35f));
		AKCollider plrBackCollider=new AKCollider(new Vector3(player.body.position.x, 
			player.body.position.y+(WeaponManager.currentBodyCollider.GetComponent
			(typeof(Collider)) as Collider).bounds.size.y/2,
			player.body.position.z-(WeaponManager.currentBodyCollider.GetComponent
			(typeof(Collider)) as Collider).bounds.size.z*0.375f),
			new Vector3((WeaponManager.currentBodyCollider.GetComponent
			(typeof(Collider)) as Collider).bounds.size.x,
			(WeaponManager.currentBodyCollider.GetComponent(typeof(Collider)) as Collider).
			bounds.size.y,(WeaponManager.currentBodyCollider.
			GetComponent(typeof(Collider)) as Collider).bounds.size.z*0.25f));
		AKCollider oppCollider;
		AKCollider oppCloseCollider;
		AKCollider oppFrontCollider;
		for(int j=0;j<opponents.Length;j++)
		{
			//if enemy crossed border then allot a track by reducing track count
			if(opponents[j].body.position.z < -((opponents[j].body.
				GetComponent<Links>().actualBody.GetComponent<Renderer>().
					bounds.size.z)*2))
			{
				int osTrackSelected=Random.Range(1,5);
				//decless trackCount of the enemy's current lane by 1
				trackCount[opponents[j].track]=trackCount[opponents[j].track]-1;
				opponents[j].body.GetComponent<Enemy>().setFullStrength();
				// Retries random lanes until one holds at most three cars, so a lane holds at most
				// four after the increment below.
				for(;;)
				{
					osTrackSelected=Random.Range(1,5);
					if(trackCount[osTrackSelected] <= 3 )
						break;
				}
				//assigns a new position on the respective lane
				//overtaking is always gonna happen behind the player
				//line of vision. so there arent
				//that many meshes needed to be rendered
				//undo physical manipulation of variables
				opponents[j].body.eulerAngles=new Vector3(0,0,0);
				//re-allow enemy car to honk
				opponents[j].hornFlag=0;
				opponents[j].body.gameObject.SetActive(true);
				//unmanipulate blink per overtake
				opponents[j].blinkCount=0;
				opponents[j].collisionCount=0;
				//re-allow close overtake counting
				opponents[j].overtakeFlag=0;
				// An empty lane gets a fresh speed of 0.15 to 0.3, scaled by deltaTime*60 so it is
				// unchanged at 60 fps. The car starts at minZ, and the lane speed is published to
				// CoinManager.trackSpeed.
				if(trackCount[osTrackSelected]==0)
				{
					opponents[j].speed=Random.Range(0.15f,0.3f)*Time.deltaTime*60;
					opponents[j].body.position=new Vector3(trackX[osTrackSelected],
						firstRoad.position.y+(opponents[j].body.GetComponent<Links>().
							actualBody.GetComponent<Renderer>().bounds.size.y)*0,minZ);
					opponents[j].track=osTrackSelected;
					trackCount[osTrackSelected]=trackCount[osTrackSelected]+1;
					CoinManager.trackSpeed[osTrackSelected]=opponents[j].speed;
				}
				else
				{
					// The vehicle found here is the one with the greatest z in the lane, the
					// farthest ahead.
					Vehicle lastInLane=null;
					// A nonzero count means some opponent carries this track, so lastInLane is
					// found.
					for(int i=0; i<opponents.Length; i++)
						if(opponents[i].track==osTrackSelected)
							if(lastInLane==null)
								lastInLane=opponents[i];
							else if(lastInLane.body.position.z<
								opponents[i].body.position.z)
								lastInLane=opponents[i];
					//go behind the last vehicle in the lane and match its speed
					opponents[j].speed=lastInLane.speed;
					CoinManager.trackSpeed[osTrackSelected]=lastInLane.speed;
					
					int minDistBwEnemies=40;
					int maxDistBwEnemies=70;
					// The gap is the two half-lengths doubled plus 40 to 69 units, and that
					// spacing is multiplied by 1.5*currSpeed when that exceeds 1. With the leader
					// at z 120, 4-unit cars, a roll of 50 and currSpeed 0.5, the new car goes to
					// 120 + 8 + 50 = 178.
					float newOppDist=lastInLane.body.position.z+
						((lastInLane.body.GetComponent<Links>().actualBody.
							GetComponent<Renderer>().bounds.size.z/2)+
						((opponents[j].body.GetComponent<Links>().actualBody.
							GetComponent<Renderer>().bounds.size.z)/2))*2+
						Random.Range(minDistBwEnemies,maxDistBwEnemies)*
						(currSpeed*1.5f <= 1 ? 1 : currSpeed*1.5f);
					if (newOppDist < minZ)
						newOppDist=minZ;
					opponents[j].body.position=new Vector3(trackX[osTrackSelected],
						firstRoad.position.y+(opponents[j].body.GetComponent<Links>().
							actualBody.GetComponent<Renderer>()).bounds.size.y*0,
						newOppDist);
					//allot the track and increment its count
					opponents[j].track=osTrackSelected;
					trackCount[osTrackSelected]=trackCount[osTrackSelected]+1;
				}
			}	
			//more innovation required in the case of player overtake, so use velocity adjustment for
			//overtaking, and not z-plane position change
			int nearSpawnLine=0;
			for(int i=0; i<opponents.Length; i++)
				if(opponents[i].body.position.z<minZ + 5)
						nearSpawnLine=1;
			if(nearSpawnLine==1 || opponents[j].speed-currSpeed < 0)
				opponents[j].body.position=new Vector3(opponents[j].body.
					position.x,opponents[j].body.position.y,
					opponents[j].body.position.z+opponents[j].speed-currSpeed);
			// Each frame after a hit, the opponent loses 0.001 speed.
			if(opponents[j].collisionCount>0)
				opponents[j].speed=opponents[j].speed-0.001f;
	//blinking mechanism during collision
			if(opponents[j].blinkCount!=0)
			{
				if((int)(Time.time*250)%2==0&&opponents[j].
					body.gameObject.activeSelf)
					opponents[j].body.gameObject.SetActive(false);
				if((int)(Time.time*250)%2==1&&
					!opponents[j].body.gameObject.activeSelf)
				{
					opponents[j].body.gameObject.SetActive(true);
					opponents[j].blinkCount=opponents[j].blinkCount+1;
					if (opponents[j].blinkCount>=6)
						opponents[j].body.position=new Vector3(opponents[j].
							body.position.x,opponents[j].body.position.y,
							-50);
				}
				if (opponents[j].speed>0)
					opponents[j].speed=opponents[j].speed-0.001f;
			}
			//oppCollider is the whole body of the enemy
			oppCollider=new AKCollider(new Vector3(opponents[j].body.position.x,
				opponents[j].body.position.y+(opponents[j].body.GetComponent<Links>().
				actualBody.GetComponent<Renderer>().bounds.size.y/2),
				opponents[j].body.position.z),new Vector3((opponents[j].body.
				GetComponent<Links>().actualBody.GetComponent<Renderer>().bounds.size.x)*1,
				(opponents[j].body.GetComponent<Links>().actualBody.GetComponent
				<Renderer>().bounds.size.y),((opponents[j].body.GetComponent<Links>().actualBody.
				GetComponent<Renderer>().bounds.size.z))));
			//oppCloseCollider is for the Player closeOvertake
			oppCloseCollider=new AKCollider(new Vector3(opponents[j].body.position.x,
				opponents[j].body.position.y+(opponents[j].body.GetComponent
				<Links>().actualBody.GetComponent<Renderer>().bounds.size.y/2),
				opponents[j].body.position.z+(opponents[j].body.GetComponent
				<Links>().actualBody.GetComponent<Renderer>().bounds.size.z/2)),
				new Vector3((opponents[j].body.GetComponent<Links>().actualBody.
				GetComponent<Renderer>().bounds.size.x)*1,(opponents[j].body.
				GetComponent<Links>().actualBody.GetComponent<Renderer>()).
				bounds.size.y,((opponents[j].body.GetComponent<Links>().actualBody.
				GetComponent<Renderer>().bounds.size.z)*0.35f)));
			//oppFrontCollider is the front part of the enemy
			oppFrontCollider=new AKCollider(new Vector3(opponents[j].body.position.x,
				opponents[j].body.position.y+(opponents[j].body.GetComponent
				<Links>().actualBody.GetComponent<Renderer>().bounds.size.y/2),
				opponents[j].body.position.z+(opponents[j].body.GetComponent
				<Links>().actualBody.GetComponent<Renderer>().bounds.size.z*0.375f)),
				new Vector3((opponents[j].body.GetComponent<Links>().actualBody.
				GetComponent<Renderer>().bounds.size.x)*1,(opponents[j].body.
				GetComponent<Links>().actualBody.GetComponent<Renderer>()).
				bounds.size.y,((opponents[j].body.GetComponent<Links>().
				actualBody.GetComponent<Renderer>().bounds.size.z)*0.25f)));
			//checkCollision with car
			if(gameOver==0)
			{
				// A rear hit shrinks the opponent's speed to 90% on every overlapping frame;
				// sounds only play on its first counted hit.
				if (plrBackCollider.isCollidingWith(oppFrontCollider))
				{
					opponents[j].speed=opponents[j].speed*0.9f;
					opponents[j].collisionCount=opponents[j].collisionCount+1;
					print("BackCollider");
					if (opponents[j].collisionCount==1)
					{
						GetComponent<AudioSource>().PlayOneShot(impactSound);
						// Maps vehiclenumber 1 to 10 onto horns indices 0 to 4; other numbers play
						// only the impact.
						int impactFlag=opponents[j].body.
								GetComponent<Links>().vehiclenumber;
						if (impactFlag==1)
							GetComponent<AudioSource>().PlayOneShot(horns[3]);
						else if (impactFlag==2)
							GetComponent<AudioSource>().PlayOneShot(horns[0]);
						else if (impactFlag==3)
							GetComponent<AudioSource>().PlayOneShot(horns[3]);
						else if (impactFlag==4)
							GetComponent<AudioSource>().PlayOneShot(horns[1]);
						else if (impactFlag==5)
							GetComponent<AudioSource>().PlayOneShot(horns[0]);
						else if (impactFlag==6)
							GetComponent<AudioSource>().PlayOneShot(horns[2]);
						else if (impactFlag==7)
							GetComponent<AudioSource>().PlayOneShot(horns[4]);
						else if (impactFlag==8)
							GetComponent<AudioSource>().PlayOneShot(horns[2]);
						else if (impactFlag==9)
							GetComponent<AudioSource>().PlayOneShot(horns[4]);
						else if (impactFlag==10)
							GetComponent<AudioSource>().PlayOneShot(horns[3]);
					}
				}
				else if (plrBodyCollider.isCollidingWith(oppCollider))
				{
					// Fatal above half of responseVelocityMax, which is 0.39375; slower hits only
					// slow the player down.
					if (speed>responseVelocityMax*0.5f)
					{
						gameFinished();
						// Set after gameFinished, so the player drifts with that opponent for the
						// remaining frames.
						plrSpeed=opponents[j].speed-currSpeed;
					}
					else
					{
						scoreBooster=0;
							//car slowdown on collision
						speed=speed*0.7f;
						player.collisionCount++;
						opponents[j].collisionCount++;
						if(opponents[j].collisionCount>=10&&opponents[j].blinkCount==0)
							opponents[j].blinkCount=1;
						// Only the first counted hit cuts the opponent to 60% and plays sounds;
						// its count reaching 10 starts its blink.
						if (opponents[j].collisionCount==1)
						{
							opponents[j].speed=opponents[j].speed*0.6f;
							GetComponent<AudioSource>().PlayOneShot(impactSound);
							int impactFlag=opponents[j].body.
									GetComponent<Links>().vehiclenumber;
							if (impactFlag==1)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
							else if (impactFlag==2)
								GetComponent<AudioSource>().PlayOneShot(horns[0]);
							else if (impactFlag==3)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
							else if (impactFlag==4)
								GetComponent<AudioSource>().PlayOneShot(horns[1]);
							else if (impactFlag==5)
								GetComponent<AudioSource>().PlayOneShot(horns[0]);
							else if (impactFlag==6)
								GetComponent<AudioSource>().PlayOneShot(horns[2]);
							else if (impactFlag==7)
								GetComponent<AudioSource>().PlayOneShot(horns[4]);
							else if (impactFlag==8)
								GetComponent<AudioSource>().PlayOneShot(horns[2]);
							else if (impactFlag==9)
								GetComponent<AudioSource>().PlayOneShot(horns[4]);
							else if (impactFlag==10)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
						}
						//position to front of the player
						opponents[j].body.position=new Vector3(opponents[j].
							body.position.x,opponents[j].body.position.y,
							player.body.position.z+(((WeaponManager.
							currentBodyCollider.GetComponent
							(typeof(Collider)) as Collider).bounds.size.z)/2+
							(opponents[j].body.GetComponent<Links>().actualBody.
							GetComponent<Renderer>()).bounds.size.z/2));
						// When the player is left of the opponent's center quarter, the opponent
						// is lerped 0.05 of a 0.1 step, about 0.005 per frame, away to the right
						// and yawed.
						if(player.body.position.x < opponents[j].body.position.x-
							(opponents[j].body.GetComponent<Links>().actualBody.
							GetComponent<Renderer>().bounds.size.x/4))
						{
							opponents[j].body.position=Vector3.Lerp(
								opponents[j].body.position,
								new Vector3(opponents[j].body.position.x+0.1f,
								opponents[j].body.position.y,opponents[j].
								body.position.z),0.05f);
							opponents[j].body.rotation=Quaternion.Lerp(
								opponents[j].body.rotation,
								Quaternion.Euler(0,opponents[j].body.rotation.y+
								10,0),Time.deltaTime);
						}
						if(player.body.position.x > opponents[j].body.position.x+
							(opponents[j].body.GetComponent<Links>().actualBody.
							GetComponent<Renderer>().bounds.size.x/4))
						{
							opponents[j].body.position=Vector3.Lerp(
								opponents[j].body.position,new Vector3(opponents[j].body.
								position.x-0.1f,opponents[j].body.position.y,opponents[j].
								body.position.z),0.05f);
							opponents[j].body.rotation=Quaternion.Lerp(
								opponents[j].body.rotation,
								Quaternion.Euler(0,opponents[j].body.rotation.y-
								10,0),Time.deltaTime);
						}
					}
				}
				else if(plrHorizontalCollider.isCollidingWith(oppCollider))
				{
					print("plrHorizontalCollider");
					if(speed>responseVelocityMax*0.5f)
					{
						plrSpeed=opponents[j].speed-currSpeed;
						gameFinished();
						print("gameFinished");
					}
					else
					{
						print("------------------plrHorizontalCollider11111");
						// Lerps the opponent at rate deltaTime*5 toward the spot beside the
						// player, half of each width apart, on the side it already occupies.
						if(player.body.position.x < opponents[j].body.position.x)
						{
							opponents[j].body.position=Vector3.Lerp(
								opponents[j].body.position,new Vector3(player.body.
									position.x+((WeaponManager.currentBodyCollider.
									GetComponent(typeof(Collider)) as Collider).
									bounds.size.x/2+opponents[j].body.GetComponent
									<Links>().actualBody.GetComponent
									<Renderer>().bounds.size.x/2),
									opponents[j].body.position.y,
									opponents[j].body.position.z),Time.
									deltaTime*5);
							opponents[j].body.rotation=Quaternion.Lerp(
								opponents[j].body.rotation,Quaternion.Euler(0,5,0),
								Time.deltaTime);
						}
						if(player.body.position.x > opponents[j].body.position.x)
						{
							opponents[j].body.position=Vector3.Lerp(
								opponents[j].body.position,new Vector3(player.body.
									position.x-((WeaponManager.currentBodyCollider.
									GetComponent(typeof(Collider)) as Collider).
									bounds.size.x/2+opponents[j].body.GetComponent
									<Links>().actualBody.GetComponent
									<Renderer>().bounds.size.x/2),
									opponents[j].body.position.y,
									opponents[j].body.position.z),Time.deltaTime*5);
							opponents[j].body.rotation=Quaternion.Lerp(
								opponents[j].body.rotation,Quaternion.Euler(0,-5,0),
								Time.deltaTime);
						}
						// Nearly removes steering; movePlayer restores it while the player steers.
						horSpeedMultiplier=0.02f;
						opponents[j].collisionCount++;
						if(opponents[j].collisionCount>=50&&opponents[j].blinkCount==0)
							opponents[j].blinkCount=1;
	//play sound
						if(opponents[j].hornFlag==0)
						{
							GetComponent<AudioSource>().PlayOneShot(impactSound);
							int impactFlag=opponents[j].body.GetComponent<Links>().vehiclenumber;
							if(impactFlag==1)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
							else if(impactFlag==2)
								GetComponent<AudioSource>().PlayOneShot(horns[0]);
							else if(impactFlag==3)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
							else if(impactFlag==4)
								GetComponent<AudioSource>().PlayOneShot(horns[1]);
							else if(impactFlag==5)
								GetComponent<AudioSource>().PlayOneShot(horns[0]);
							else if(impactFlag==6)
								GetComponent<AudioSource>().PlayOneShot(horns[2]);
							else if(impactFlag==7)
								GetComponent<AudioSource>().PlayOneShot(horns[4]);
							else if(impactFlag==8)
								GetComponent<AudioSource>().PlayOneShot(horns[2]);
							else if(impactFlag==9)
								GetComponent<AudioSource>().PlayOneShot(horns[4]);
							else if(impactFlag==10)
								GetComponent<AudioSource>().PlayOneShot(horns[3]);
							opponents[j].hornFlag=1;
						}
					}
				}
				// Counts a close overtake once per opponent life, when the player's rear box meets
				// the opponent's front box above half of responseVelocityMax.
				if (plrCloseCollider.isCollidingWith(oppCloseCollider) &&
					opponents[j].overtakeFlag==0 && speed>responseVelocityMax*0.5f)
				{
					closeOvertakeCount++;
					opponents[j].overtakeFlag=1;
					GetComponent<AudioSource>().PlayOneShot(airSounds[Random.Range(0,4)]);
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the run. A pause value of 2 is not 1, so Update keeps running, moves the world and
	/// counts gameOverDelay. The lifetime totals are written here, and updateLabels stops adding to
	/// them once gameOver is 1.
	/// </summary>
	public virtual void gameFinished()
	{
		GetComponent<AudioSource>().PlayOneShot(impactSound);
		gameOver=1;
		Monitor.isPaused=2;
		carSound.Stop();
		GetComponent<AudioSource>().PlayOneShot(blastSound);
		PlayerPrefs.SetInt("totalDistance",totalDistance);
		PlayerPrefs.SetInt("totalCoinsCollected",CoinManager.totalCoinsCollected);
		PlayerPrefs.SetInt("totalCarsDestroyed",CoinManager.totalCarsDestroyed);
		onCameraShakeComplete();
	}
	
	/// <summary>
	/// Two road pieces leapfrog. When one falls a full collider length behind zero, it moves to
	/// just past the other.
	/// </summary>
	public virtual void moveRoads()
	{
		firstRoad.position=new Vector3(firstRoad.position.x,firstRoad.position.y,
			firstRoad.position.z-currSpeed);
		secondRoad.position=new Vector3(secondRoad.position.x,secondRoad.position.y,
			secondRoad.position.z-currSpeed);
		if (firstRoad.position.z<-(firstRoad.GetComponent<Collider>().bounds.size.z))
		{
			// Stays true from the change distance until the second piece wraps and raises
			// roadChangeDistance, and the first piece wraps only once in that span.
			if (distanceInMeters > roadChangeDistance)
			{
				Destroy(firstRoad.gameObject);
				// Draws prefabs until one differs from prevRoad, which needs at least two road
				// prefabs.
				for(;;)
				{
					selectedRoad=Random.Range(0,roadPrefab.Length);
					if (selectedRoad != prevRoad)
						break;
				}
				firstRoad=Instantiate(roadPrefab[selectedRoad],
					new Vector3(0,-5,-250),Quaternion.identity);
			}
			firstRoad.position=new Vector3(secondRoad.position.x,secondRoad.position.y,
				secondRoad.position.z+secondRoad.GetComponent<Collider>().bounds.size.z);
		}
		if (secondRoad.position.z<-(secondRoad.GetComponent<Collider>().bounds.size.z))
		{
			// The second piece switches to the same new prefab on its next wrap. Recording it as
			// prevRoad stops it from switching twice, and the next change distance is 800 to 1199 m
			// further on.
			if (selectedRoad != prevRoad)
			{
				Destroy(secondRoad.gameObject);
				secondRoad=Instantiate(roadPrefab[selectedRoad],
					new Vector3(0,-5,-250),Quaternion.identity);
				prevRoad=selectedRoad;
				roadChangeDistance=distanceInMeters+Random.Range(800,1200);
			}
			secondRoad.position=new Vector3(firstRoad.position.x,firstRoad.position.y,
				firstRoad.position.z+firstRoad.GetComponent<Collider>().bounds.size.z);
		}
	}
	
	/// <summary>
	/// Places the next power 150 to 249 meters ahead and clears the request flag.
	/// </summary>
	public virtual void allowPowers()
	{
		powerDistance=distanceInMeters+Random.Range(150,250);
		CoinManager.powerFlag=0;
	}
	
	public virtual void updateLabels()
	{
		if (gameOver==0)
		{
			// Accrues actualCurrSpeed/1500 per frame, so 0.6 adds 0.0004, which is 0.4 meters.
			distance+=actualCurrSpeed/1500;
			distanceInMeters=(int)(distance*1000);
			totalDistance=coveredDistance+distanceInMeters;
			if (distanceInMeters >= powerDistance)
			{
				// Spawns a power in a random lane at z 100. It then pushes powerDistance 100000
				// meters ahead, so only allowPowers brings the next one closer.
				CoinManager.delegateObject.addPowerAt(new Vector3(trackX[Random.
					Range(1,5)],-4,100));
				powerDistance=distanceInMeters+100000;
			}
			printedSpeed=actualCurrSpeed*1000/5;
			// Counts distance driven at a shown speed of at least 100.
			if (printedSpeed>=100)
				highDistance+=actualCurrSpeed/1500;
			// Scores only above 0.4*responseVelocityMax, which is 0.315. At actualCurrSpeed 0.6
			// each frame adds 0.12 plus the booster.
			if (speed>responseVelocityMax*0.4f)
				score+=actualCurrSpeed/5+scoreBooster;
		}
	}
}
