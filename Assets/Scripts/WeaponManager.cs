/*
 * Runs the player's weapon: damages the nearest opponent ahead while firing, picks which weapon
 * model to show from Monitor.currentPower, and animates each swap. Weapons are numbered from 1, so
 * weapon n is weapons[n-1] and uses bodyColliders[n-1] as its hit area. The static fields expose
 * the active model, its collider and this instance to other code. The first selection shows a
 * weapon without animation; later changes run MoveDown, which drops the new model in and withdraws
 * the old one.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class WeaponManager : MonoBehaviour
{
	public Transform[] weapons;

	public Transform[] bodyColliders;

	private int currentWeapon;

	public int targetWeapon;

	[NonSerialized]
	public static Transform currentCar;

	[NonSerialized]
	public static Transform targetCar;

	public Transform effect;

	private int FirstTimeFlag;

	[NonSerialized]
	public static WeaponManager @delegate;

	[NonSerialized]
	public static Transform currentBodyCollider;

	public WeaponManager()
	{
	}

	public virtual void Awake()
	{
		@delegate = this;
		// Until the first selection, the hit area defaults to the first collider.
		currentBodyCollider = this.bodyColliders[0];
	}

	public virtual void Start()
	{
		this.FirstTimeFlag = 0;
	}

	public virtual void Update()
	{
		// While firing, the nearest opponent ahead whose x lies within the body collider loses
		// strength each frame by the weapon's number; Enemy.Update blows it up at zero and marks
		// the wreck with strength 1000, so a wreck is no target until GamePlay puts it back.
		if (Monitor.shouldFire && Monitor.isPaused == 0 && GamePlay.gameOver == 0)
		{
			Bounds body = ((Collider)WeaponManager.currentBodyCollider.GetComponent(typeof(Collider))).bounds;
			Enemy target = null;
			foreach (Vehicle v in GamePlay.@delegate.opponents)
				if (v.body.GetComponent<Enemy>().currStrength < 1000 && v.body.position.z > body.center.z && Mathf.Abs(v.body.position.x - body.center.x) <= body.extents.x && (target == null || v.body.position.z < target.transform.position.z))
					target = v.body.GetComponent<Enemy>();
			if (target != null)
				target.currStrength -= this.currentWeapon;
		}
		// Power 4 selects weapon 3. Power 1 or 2 leaves the current choice unchanged.
		if (Monitor.currentPower >= 3)
		{
			this.targetWeapon = Monitor.currentPower - 1;
		}
		if (Monitor.currentPower == 0)
		{
			this.targetWeapon = 1;
		}
		if (this.currentWeapon == this.targetWeapon)
		{
			return;
		}
		// Later swaps hide every model but the outgoing one, so MoveDown can animate the old model
		// leaving while the new one arrives.
		if (this.FirstTimeFlag != 0)
		{
			for (int i = 0; i < this.weapons.Length; i++)
			{
				this.weapons[i].gameObject.SetActive(false);
				if (i == this.currentWeapon - 1)
				{
					this.weapons[this.currentWeapon - 1].gameObject.SetActive(true);
					WeaponManager.currentCar = this.weapons[this.currentWeapon - 1];
				}
			}
			this.weapons[this.targetWeapon - 1].gameObject.SetActive(true);
			WeaponManager.targetCar = this.weapons[this.targetWeapon - 1].transform;
			if (Monitor.isPaused == 0)
			{
				// When the game is paused, the swap takes effect at once without the animation.
				this.StartCoroutine_Auto(this.MoveDown(WeaponManager.currentCar, WeaponManager.targetCar));
			}
			this.currentWeapon = this.targetWeapon;
			WeaponManager.currentCar = WeaponManager.targetCar;
			WeaponManager.currentBodyCollider = this.bodyColliders[this.targetWeapon - 1];
		}
		else if (this.FirstTimeFlag == 0)
		{
			// The first selection shows the weapon at once and records it, without running
			// MoveDown.
			this.FirstTimeFlag = 1;
			this.weapons[this.targetWeapon - 1].gameObject.SetActive(true);
			WeaponManager.targetCar = this.weapons[this.targetWeapon - 1].transform;
			this.currentWeapon = this.targetWeapon;
			WeaponManager.currentCar = WeaponManager.targetCar;
			WeaponManager.currentBodyCollider = this.bodyColliders[this.targetWeapon - 1];
		}
	}

	public virtual IEnumerator MoveDown(Transform oldCar, Transform newCar)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x", 0.35f);
		hashtable.Add("y", 0.35f);
		hashtable.Add("time", 0.25f);
		newCar.gameObject.SetActive(true);
		Vector3 restPosition = newCar.transform.localPosition;
		// The new model starts 35 units above its rest height, at zero local x and z, and tweens
		// back down to rest over 0.3 s while the camera shakes.
		newCar.transform.localPosition = new Vector3(0f, restPosition.y + 35f, 0f);
		iTween.MoveTo(newCar.gameObject, iTween.Hash(new object[] { "position", restPosition, "time", 0.3f, "isLocal", true }));
		iTween.ShakePosition(Camera.main.gameObject, hashtable);
		yield return new WaitForSeconds(0.25f);
		// The outgoing model sinks 5 units, is hidden, and is then put back at its rest position
		// so it can drop in correctly next time.
		if (oldCar != null)
		{
			Vector3 oldRestPosition = oldCar.transform.localPosition;
			iTween.MoveTo(oldCar.gameObject, iTween.Hash(new object[] { "position", new Vector3(0f, oldRestPosition.y - 5f, 0f), "time", 0.15f, "isLocal", true }));
			yield return new WaitForSeconds(0.15f);
			oldCar.gameObject.SetActive(false);
			oldCar.transform.localPosition = oldRestPosition;
		}
		Transform effectInstance = UnityEngine.Object.Instantiate(this.effect, newCar.position, Quaternion.identity);
		UnityEngine.Object.Destroy(effectInstance.gameObject, 0.2f);
		// After the swap, a short-lived effect is spawned at the new model, and
		// AnimationPlaying.setAnimations is set to 1.
		AnimationPlaying.setAnimations = 1;
		print("CHANGEEE");
	}

	public virtual void Main()
	{
	}
}
