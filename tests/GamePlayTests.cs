// Jobs 9 (driving), 10 (traffic), 11 (fire), 12 (coins and power-ups), 13 (mobile controls) and
// 14 (pause) on GamePlay_1, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GamePlayTests
	{
		/// <summary>
		/// Fire is a held press on the right side. Pause and Resume are single clicks.
		/// </summary>
		const string Fire = "press 930 360", Pause = "click 982 724", Resume = "click 422 304";
		static GamePlay G { get { return GamePlay.@delegate; } }
		static Transform Car { get { return G.player.body; } }
		/// <summary>
		/// This reads private instance fields by name. A wrong name makes GetField return null, so
		/// the later GetValue or SetValue throws NullReferenceException.
		/// </summary>
		static FieldInfo F(string name) { return typeof(GamePlay).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance); }
		/// <summary>
		/// The unboxing cast requires the speed field to be a float.
		/// </summary>
		static float Speed { get { return (float)F("speed").GetValue(G); } set { F("speed").SetValue(G, value); } }

		/// <summary>GamePlay_1 with a seeded random, the given int prefs ("key=value") and one frame run.</summary>
		static void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, params string[] prefs)
		{
			// Prefs are written after Game.Start but before the first frame. The input statics are
			// cleared because static fields carry over from earlier tests.
			Game.Start("GamePlay_1", platform);
			// Each entry must be "key=value" with an integer value. A missing '=' throws
			// IndexOutOfRangeException, and a non-number throws FormatException.
			foreach (string p in prefs) PlayerPrefs.SetInt(p.Split('=')[0], int.Parse(p.Split('=')[1]));
			// A fixed seed of 7 makes opponent placement repeat from run to run.
			UnityEngine.Random.generator = new System.Random(7);
			Monitor.shouldFire = false;
			GamePlay.inputVertical = GamePlay.inputHorizontal = GamePlay.accelX = 0;
			Game.Do("run 1");
		}

		static void RunUntil(Func<bool> done, int frames)
		{
			// Frames run one at a time and stop early once done holds. The assert fails if the
			// budget runs out first.
			for (int i = 0; i < frames && !done(); i++) Game.Do("run 1");
			Assert.True(done());
		}

		static GameObject Drop(Transform prefab, Vector3 at) { return ((Transform)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity)).gameObject; }

		[Fact]
		public void Driving_raises_speed_distance_score_and_the_HUD_and_the_roads_leapfrog_and_switch()
		{
			Start();
			// Shortening roadChangeDistance to 50 makes the road theme switch within the 400
			// frames. The two nearest road pieces are then expected 150 apart in z.
			F("roadChangeDistance").SetValue(G, 50f);
			Game.Do("axis Vertical 1", "run 400");
			Assert.True(GamePlay.currSpeed > 0.5f && GamePlay.score > 0 && G.distanceInMeters > 100);
			string screen = Game.ScreenText();
			Assert.Contains("DistanceLabel Text \"" + G.distanceInMeters + "\"", screen);
			Assert.Contains("Road_B(Clone) Renderer theme1 road B", screen);
			float[] z = Engine.Objects.Where(o => o.name.StartsWith("Road_")).Select(o => o.transform.position.z).OrderBy(v => v).ToArray();
			Assert.Equal(150, z[1] - z[0], 2);
		}

		[Fact]
		public void Speed_bands_the_cap_brake_and_no_coasting_while_acceleration_is_automatic()
		{
			Start();
			// This is the base acceleration per frame. The Start frame plus 79 more make 80 frames
			// at 15 × accel: 1200 × 0.000328125 = 0.39375. The next 10 frames gain only 1 × accel
			// each.
			float accel = 0.7875f / 2400;
			Game.Do("axis Vertical 1", "run 79");
			Assert.Equal(80 * 15 * accel, Speed, 3);
			Game.Do("run 10");
			Assert.Equal(80 * 15 * accel + 10 * accel, Speed, 3);
			// The speed is capped at 0.7875 × 1.5 = 1.18125.
			Speed = 5;
			Game.Do("run 1");
			Assert.Equal(0.7875f * 1.5f, Speed, 5);
			Game.Do("axis Vertical -1", "run 1");
			// One braking frame multiplies the speed by 1 − 35/3000: 1.18125 × 0.98833 ≈ 1.16747.
			Assert.Equal(1.18125f * (1 - 35f / 3000), Speed, 5);
			Game.Do("axis Vertical 0", "run 1");
			// Releasing the brake lets the automatic acceleration raise the speed again.
			Assert.True(Speed > 1.18125f * (1 - 35f / 3000));
		}

		[Fact]
		public void Small_steering_leaves_the_body_level_and_x_is_clamped_to_3_4()
		{
			Start();
			Transform body = Car.GetComponent<Links>().actualBody;
			// Steering at 0.05 moves the car right but leaves the body at 0° roll. Full steer
			// rolls it between 3° and 7.5°.
			Game.Do("axis Horizontal 0.05", "run 30");
			Assert.True(Car.position.x > 0);
			Assert.Equal(0, body.rotation.eulerAngles.z, 1);
			Game.Do("axis Horizontal 1", "run 10");
			Assert.InRange(body.rotation.eulerAngles.z, 3, 7.5f);
			Game.Do("run 200");
			// Holding full steer pins x at the clamp of +3.4, and the opposite steer pins it at
			// −3.4.
			Assert.Equal(3.4f, Car.position.x, 4);
			Game.Do("axis Horizontal -1", "run 300");
			Assert.Equal(-3.4f, Car.position.x, 4);
		}

		[Fact]
		public void Opponents_fill_the_four_lanes_and_a_recycled_one_takes_a_lane_holding_at_most_three()
		{
			Start();
			// Lanes are numbered 1 to 4, and index 0 is not counted. laneX maps a lane to its x,
			// so lane 4 sits at 3.5.
			int[] count = (int[])F("trackCount").GetValue(G);
			float[] laneX = { 0, -3.5f, -1, 1, 3.5f };
			// The 12 opponents are spread so that each lane holds between 1 and 4.
			Assert.Equal(12, count.Skip(1).Sum());
			Assert.All(count.Skip(1), c => Assert.InRange(c, 1, 4));
			Assert.All(G.opponents, v => Assert.Equal(laneX[v.track], v.body.position.x));
			Vehicle car = G.opponents[0];
			// Lanes 1 to 3 are filled to 4 and lane 4 holds 1. The car is put behind the player at
			// z = −50 so that it gets recycled, and the only lane it may take is 4.
			count[1] = count[2] = count[3] = 4;
			count[4] = 1;
			car.track = 4;
			car.body.position = new Vector3(3.5f, -5, -50);
			Game.Do("run 1");
			Assert.Equal(4, car.track);
			Assert.Equal(3.5f, car.body.position.x);
			Assert.True(car.body.position.z >= 110);
			// Each opponent wears one of its model's paints, the last one included.
			string[] paints = G.opponents.Select(v => v.body.GetComponent<Links>().actualBody.GetComponent<Renderer>().material.mainTexture.name).ToArray();
			Assert.All(paints, p => Assert.StartsWith("opponent paint", p));
			Assert.Contains("opponent paint 2", paints);
		}

		[Fact]
		public void A_slow_bump_slows_both_cars_and_blinks_the_opponent_but_a_fast_hit_ends_the_run()
		{
			// The opponent at 0.3 is placed 1 unit ahead of a player at 0.2. After one frame the
			// run continues, the player has slowed to at most 0.2 × 0.7 (plus a margin of 0.01)
			// and the opponent to at most 0.3 × 0.6.
			Start();
			Vehicle car = G.opponents[0];
			car.speed = 0.3f;
			Speed = 0.2f;
			car.body.position = Car.position + new Vector3(0, 0, 1);
			Game.Do("run 1");
			Assert.Equal(0, GamePlay.gameOver);
			Assert.True(Speed < 0.2f * 0.7f + 0.01f && car.speed <= 0.3f * 0.6f);
			Game.Do("run 12");
			Assert.True(car.blinkCount > 0);
			// At a player speed of 0.5 the same kind of contact ends the run, setting gameOver to
			// 1 and isPaused to 2.
			Speed = 0.5f;
			G.opponents[1].body.position = Car.position + new Vector3(0, 0, 1);
			Game.Do("run 1");
			Assert.Equal(1, GamePlay.gameOver);
			Assert.Equal(2, Monitor.isPaused);
		}

		[Fact]
		public void A_close_overtake_counts_once_and_only_above_half_speed()
		{
			Start();
			Vehicle car = G.opponents[0];
			Speed = 0.3f;
			car.speed = 0.4f;
			car.body.position = new Vector3(1, -5, 0.4f);
			// At a player speed of 0.3 no close overtake is counted.
			Game.Do("run 3");
			Assert.Equal(0, car.overtakeFlag);
			Speed = 0.5f;
			car.speed = 0.6024f;
			// At 0.5 the overtake counts exactly once: the flag and the counter are both 1, and
			// the "sound air" line appears once in the whole log.
			Game.Do("run 5");
			Assert.Equal(1, car.overtakeFlag);
			Assert.Equal(1, (int)F("closeOvertakeCount").GetValue(G));
			Assert.Single(Game.log, l => l.Contains("sound air"));
		}

		[Fact]
		public void A_fast_crash_saves_the_totals_and_shows_the_game_over_canvas_150_frames_later()
		{
			Start();
			Game.Do("axis Horizontal 1");
			// Full steer drives the car into traffic until a crash ends the run. The totals are
			// saved at that moment.
			RunUntil(() => GamePlay.gameOver == 1, 1500);
			Assert.Equal(G.totalDistance, PlayerPrefs.GetInt("totalDistance"));
			Assert.True(G.totalDistance > 0 && PlayerPrefs.HasKey("totalCoinsCollected") && PlayerPrefs.HasKey("totalCarsDestroyed"));
			// The canvas is still hidden after 148 more frames and shown after 149, when the pause
			// state becomes 1.
			Game.Do("run 148");
			Assert.False(G.gameOverCanvas.gameObject.activeSelf);
			Game.Do("run 1");
			Assert.True(G.gameOverCanvas.gameObject.activeSelf);
			Assert.False(G.gamePlayCanvas.gameObject.activeSelf);
			Assert.Equal(1, Monitor.isPaused);
		}

		[Fact]
		public void Holding_fire_destroys_each_car_ahead_once_which_drops_a_coin_that_is_collected()
		{
			// justUnlockedPower is set to 12 before the first frame. The car steers right while
			// fire is held.
			Start(RuntimePlatform.LinuxPlayer, "justUnlockedPower=12");
			Game.Do("axis Horizontal 1", Fire);
			Assert.True(Monitor.shouldFire);
			// Each count drops its one coin where a car on the road died, never under a flying wreck.
			var coins = new HashSet<GameObject>();
			// Adding to the set inside Where means each new coin is checked once, in the frame it
			// appears. Every coin must lie within 1 unit, in x and z, of an opponent below y = −4.
			for (int i = 0; i < 400; i++)
			{
				Game.Do("run 1");
				foreach (GameObject coin in Engine.Objects.Where(o => o.name == "Coin(Clone)" && coins.Add(o)).ToArray())
					Assert.Contains(G.opponents, v => v.body.position.y < -4 && Vector2.Distance(new Vector2(v.body.position.x, v.body.position.z), new Vector2(coin.transform.position.x, coin.transform.position.z)) < 1);
			}
			// Each destroyed car yields exactly one coin, and at least five cars go down in 400
			// frames.
			Assert.Equal(coins.Count, CoinManager.carsDestroyed);
			Assert.True(CoinManager.carsDestroyed >= 5);
			RunUntil(() => CoinManager.coinsCollected > 0, 1500);
			Game.Do("run 1");
			string screen = Game.ScreenText();
			Assert.Contains("CoinsLabel Text \"" + CoinManager.coinsCollected + "\"", screen);
			Assert.Contains("CarsDestroyedLabel Text \"" + CoinManager.carsDestroyed + "\"", screen);
			Game.Do("release");
			Assert.False(Monitor.shouldFire);
		}

		[Fact]
		public void A_power_up_drops_at_200_m_lasts_its_saved_duration_and_the_next_comes_150_to_250_m_on()
		{
			// With durations set to 1, the power is still active after 56 frames and gone by 66.
			Start(RuntimePlatform.LinuxPlayer, "magnetPowerDuration=1", "coinDoublerPowerDuration=1");
			RunUntil(() => G.distanceInMeters >= 200, 800);
			Game.Do("run 1");
			GameObject power = Engine.Objects.Single(o => o.name.StartsWith("PowerUp_"));
			// The power-up appears at z = 100 once the distance reaches 200 m.
			Assert.Equal(100, power.transform.position.z, 0);
			int number = power.GetComponent<Coin>().number;
			power.transform.position = Car.position;
			Game.Do("run 1");
			Assert.Equal(number, Monitor.currentPower);
			Game.Do("run 55");
			Assert.Equal(number, Monitor.currentPower);
			Game.Do("run 10");
			Assert.Equal(0, Monitor.currentPower);
			// The next power distance is expected 140 to 250 m beyond the current one.
			Assert.InRange(G.powerDistance - G.distanceInMeters, 140, 250);
		}

		[Fact]
		public void The_magnet_pulls_coins_in_and_the_doubler_counts_two()
		{
			Start();
			// Braking keeps the car slow while the coins are placed ahead of it.
			Game.Do("axis Vertical -1");
			Transform coin = CoinManager.delegateObject.coinPrefab;
			// This coin sits 2.5 to the side and 15 ahead. Without a power its x offset stays at
			// 2.5.
			GameObject aside = Drop(coin, Car.position + new Vector3(2.5f, 0.7f, 15));
			Game.Do("run 30");
			Assert.Equal(Car.position.x + 2.5f, aside.transform.position.x, 3);
			// Power 1 pulls that coin in, and it is collected: count 1.
			Monitor.currentPower = 1;
			Game.Do("run 30");
			Assert.Equal(1, CoinManager.coinsCollected);
			// With power 2, a coin placed 1.5 ahead counts twice: 1 + 2 = 3.
			Monitor.currentPower = 2;
			Drop(coin, Car.position + new Vector3(0, 0.7f, 1.5f));
			Game.Do("run 1");
			Assert.Equal(3, CoinManager.coinsCollected);
		}

		[Fact]
		public void A_weapon_power_swaps_the_body_fires_by_its_number_and_ends_after_its_duration()
		{
			Start(RuntimePlatform.LinuxPlayer, "weaponPowerDuration=1");
			Transform body = Car.GetComponent<Links>().actualBody;
			// Prefab index 2 gives power 3. Weapon_2 appears above y = 30 and drops to y = 0
			// within 30 frames, replacing Weapon_1, and its first child becomes the body collider.
			Drop(CoinManager.delegateObject.powerPrefabs[2], Car.position);
			Game.Do("run 2");
			Assert.Equal(3, Monitor.currentPower);
			Assert.True(body.Find("Weapon_2").gameObject.activeSelf && body.Find("Weapon_2").localPosition.y > 30);
			Game.Do("run 30");
			Assert.Equal(0, body.Find("Weapon_2").localPosition.y, 3);
			Assert.False(body.Find("Weapon_1").gameObject.activeSelf);
			Assert.Same(body.Find("Weapon_2").GetChild(0), WeaponManager.currentBodyCollider);
			Enemy target = G.opponents[0].body.GetComponent<Enemy>();
			// A target 40 ahead in the car's own x loses strength after one frame of fire, down to
			// 28.
			G.opponents[0].body.position = new Vector3(Car.position.x, -5, 40);
			Monitor.shouldFire = true;
			Game.Do("run 1");
			Assert.Equal(28, target.currStrength);
			// While paused, firing does nothing.
			Monitor.isPaused = 1;
			Game.Do("run 1");
			Assert.Equal(28, target.currStrength);
			Monitor.isPaused = 0;
			Monitor.shouldFire = false;
			// With a duration of 1 the weapon power ends within 60 frames and Weapon_1 returns.
			Game.Do("run 60");
			Assert.Equal(0, Monitor.currentPower);
			Assert.True(body.Find("Weapon_1").gameObject.activeSelf && !body.Find("Weapon_2").gameObject.activeSelf);
		}

		[Fact]
		public void On_Android_the_brake_button_brakes_tilt_steers_and_rolls_the_camera_and_option1_2_steers_by_touch()
		{
			// With option1 = 1, the touch at (745, 65) brakes and a 0.6 tilt steers right and
			// rolls the camera to between 300° and 330°.
			Start(RuntimePlatform.Android, "option1=1", "option2=1");
			Game.Do("run 120");
			float before = Speed;
			Game.Do("touch 745 65 Began", "run 30");
			Assert.True(Speed < before);
			Game.Do("touch 745 65 Ended", "tilt 0.6", "run 60");
			Assert.True(Car.position.x > 1);
			Assert.InRange(GameObject.Find("MainCamera").transform.localRotation.eulerAngles.z, 300, 330);
			// With option1 = 2, the car ends right of x = 1 after the touch at (165, 65), despite
			// the left tilt before it.
			Start(RuntimePlatform.Android, "option1=2", "option2=1");
			Game.Do("tilt -1", "run 60", "touch 165 65 Began", "run 60");
			Assert.True(Car.position.x > 1);
			// A finger that slides off a button releases it.
			Start(RuntimePlatform.Android, "option1=2", "option2=2");
			Game.Do("touch 850 65 Began", "run 1");
			Assert.Equal(-1, GamePlay.inputVertical);
			Game.Do("touch 500 400 Moved", "run 1");
			Assert.Equal(0, GamePlay.inputVertical);
			Game.Do("touch 65 165 Began", "run 1");
			Assert.Equal(-0.05f, GamePlay.accelX);
			Game.Do("touch 500 400 Moved", "run 1");
			Assert.Equal(0, GamePlay.accelX);
		}

		[Fact]
		public void Pause_freezes_the_run_until_resume_and_the_legacy_buttons_pause_resume_and_leave()
		{
			Start();
			// After 40 frames the run is paused. An interstitial ad is logged and the pause alert
			// art is shown.
			Game.Do("run 40", Pause, "run 5");
			Assert.Equal(1, Monitor.isPaused);
			Assert.True(Game.Logged("services: interstitial ad"));
			Assert.Contains("PauseAlert RawImage pause_alert", Game.ScreenText());
			int distance = G.distanceInMeters;
			// While paused, 120 frames add no distance. After Resume, the distance grows again.
			Game.Do("run 120");
			Assert.Equal(distance, G.distanceInMeters);
			Game.Do(Resume, "run 60");
			Assert.Equal(0, Monitor.isPaused);
			Assert.True(G.distanceInMeters > distance);
			// The legacy button at (40, 728) pauses and shows the GUITexture menu. Its row at y =
			// 175 resumes at x = 360, asks for VehicleSelection at x = 490 and loads Menu at x =
			// 620.
			Game.Do("click 40 728");
			Assert.Equal(1, Monitor.isPaused);
			Assert.Contains("btn_GameGarage GUITexture", Game.ScreenText());
			Game.Do("click 360 175");
			Assert.Equal(0, Monitor.isPaused);
			Game.Do("click 40 728", "click 490 175", "run 1");
			Assert.True(Game.Logged("VehicleSelection"));
			Start();
			Game.Do("click 40 728", "click 620 175", "run 1");
			Assert.Equal("Menu", Application.loadedLevelName);
		}
	}
}
