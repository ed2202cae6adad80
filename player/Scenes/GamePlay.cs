// The GamePlay_1 .. GamePlay_4 scenes: one builder, the theme (the scene's number) picks the road art.
// The run (GamePlay, roads, player and opponent prefabs, coins and power-ups, CoinManager), the camera,
// the HUD canvas with the fire, pause and resume buttons, the legacy pause dialog, the touch controls,
// Monitor's alerts and the game-over canvas.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static partial class Scenes
	{
		[Scene("GamePlay_1")] [Scene("GamePlay_2")] [Scene("GamePlay_3")] [Scene("GamePlay_4")]
		static void GamePlayScene(string scene)
		{
			// Only the last character of the scene name is taken, so "GamePlay_3" gives "theme3 ".
			// The trailing space lets texture names append directly, as in "theme3 road A".
			string theme = "theme" + scene.Substring(scene.Length - 1) + " ";
			Persistent();
			Bridge();
			// The game-over canvas is built before the run objects so it can be handed to GamePlay
			// as gameOverCanvas near the end of this method.
			RectTransform gameOver = GameOverCanvas();

			// A prefab part (under a prefab parent) with placeholder art of the given size.
			Func<string, Transform, string, Vector3, GameObject> art = (name, parent, texture, size) =>
			{
				GameObject go = Prefab(name, parent);
				// A null texture leaves the part with no Renderer. Every call here passes a
				// texture, so each art part gets one, and the camera setup below reads a road's
				// Renderer material.
				if (texture != null) { Renderer r = go.AddComponent<Renderer>(); r.size = size; r.material.mainTexture = Tex(texture); }
				return go;
			};
			// The same size sets each weapon body's drawn bounds and its BodyCollider box, so the
			// visible car and its hit box match.
			Vector3 carSize = new Vector3(0.9f, 1.2f, 2.4f);
			Func<string, string, int, Transform> pickup = (name, texture, number) =>
			{
				GameObject go = art(name, null, texture, Vector3.one);
				// Pickups are triggers, so touching one reports an overlap instead of a solid
				// collision.
				go.AddComponent<BoxCollider>().isTrigger = true;
				// The number distinguishes pickups: 0 for the plain coin, 1 to 14 for the
				// power-ups created for CoinManager below.
				Add<Coin>(go, c => { c.number = number; c.one = Tex("coin"); c.two = Tex("coin x2"); });
				return go.transform;
			};

			// Player cars 1 to 5: thirteen bodies (weapon 1 the plain car, 2..13 the weapon powers), each with its PlayerCar collider.
			Transform swapEffect = art("SwapEffect", null, "swap effect", Vector3.one).transform;
			Transform[] players = new Transform[5];
			for (int c = 1; c <= 5; c++)
			{
				GameObject car = Prefab("PlayerCar_" + c);
				Transform body = Prefab("Body", car.transform).transform;
				body.gameObject.AddComponent<Animation>();
				body.gameObject.AddComponent<AnimationPlaying>();
				// The two arrays are parallel: weapons[w] is the body "Weapon_(w+1)" and
				// colliders[w] is the PlayerCar-tagged collider nested under it.
				Transform[] weapons = new Transform[13], colliders = new Transform[13];
				for (int w = 0; w < 13; w++)
				{
					weapons[w] = art("Weapon_" + (w + 1), body, "car" + c + " weapon" + (w + 1), carSize).transform;
					// When the scene is built, no weapon body of any car is active.
					weapons[w].gameObject.SetActive(false);
					GameObject col = Prefab("BodyCollider", weapons[w]);
					col.tag = "PlayerCar";
					col.AddComponent<BoxCollider>().size = carSize;
					colliders[w] = col.transform;
				}
				Transform wheels = Prefab("Wheels", car.transform).transform;
				wheels.gameObject.AddComponent<RotateWithSpeed>();
				art("FrontWheels", wheels, "tyre", new Vector3(0.9f, 0.5f, 0.5f)).transform.localPosition = new Vector3(0, 0.25f, 0.8f);
				// The wheels sit 0.8 forward and back, raised by half their 0.5 height so their
				// base is level with the car's origin.
				art("RearWheels", wheels, "tyre", new Vector3(0.9f, 0.5f, 0.5f)).transform.localPosition = new Vector3(0, 0.25f, -0.8f);
				// All five cars share the single swapEffect object made above the loop.
				Add<WeaponManager>(car, m => { m.weapons = weapons; m.bodyColliders = colliders; m.targetWeapon = 1; m.effect = swapEffect; });
				// The for-loop variable c is one variable shared by every iteration. This copy
				// gives each init lambda its own car number, even if the lambda runs after the
				// loop has moved on.
				int number = c;
				// Player cars get empty texture and tyre arrays; opponents get two paint textures.
				Add<Links>(car, l => { l.actualBody = body; l.wheels = wheels; l.textures = new Texture[0]; l.tyres = new Texture[0]; l.vehiclenumber = number; });
				players[c - 1] = car.transform;
			}

			// Twelve opponent models (GamePlay draws up to twelve as the lifetime kills grow).
			Transform[] opponents = new Transform[12];
			for (int n = 1; n <= 12; n++)
			{
				GameObject opp = Prefab("Opponent_" + n);
				Transform body = art("Body", opp.transform, "opponent " + n, carSize).transform;
				Transform wheels = Prefab("Wheels", opp.transform).transform;
				// A per-iteration copy is needed here for the same reason as the player loop: n is
				// shared across iterations.
				int number = n;
				Add<Links>(opp, l => { l.actualBody = body; l.wheels = wheels; l.textures = new Texture[] { Tex("opponent paint 1"), Tex("opponent paint 2") }; l.tyres = new Texture[0]; l.vehiclenumber = number; });
				// Every opponent model starts with the same fullStrength of 30.
				Add<Enemy>(opp, e => e.fullStrength = 30);
				opponents[n - 1] = opp.transform;
			}

			// Two road pieces; the collider's z size is the road length.
			Transform[] roads = new Transform[2];
			for (int r = 0; r < 2; r++)
			{
				// (char)('A' + r) yields 'A' and 'B'. With theme "theme2 ", the first road's
				// texture name is "theme2 road A".
				GameObject road = art("Road_" + (char)('A' + r), null, theme + "road " + (char)('A' + r), new Vector3(10, 0.1f, 150));
				// The collider matches the drawn road: 10 wide, 0.1 thick and 150 long on z.
				road.AddComponent<BoxCollider>().size = new Vector3(10, 0.1f, 150);
				roads[r] = road.transform;
			}

			Add<CoinManager>(Obj("CoinManager"), m =>
			{
				m.coinPrefab = pickup("Coin", "coin", 0);
				// Range(1, 14) produces k = 1..14, so power k sits at powerPrefabs[k - 1] and
				// carries Coin.number k.
				m.powerPrefabs = Enumerable.Range(1, 14).Select(k => pickup("PowerUp_" + k, "power " + k, k)).ToArray();
				m.blastEffect = Prefab("BlastEffect").transform;
				m.coinEffect = Prefab("CoinEffect").transform;
				// Prefab is called once, and Repeat stores that same transform 14 times, so every
				// power-up shares one effect object.
				m.powerEffects = Enumerable.Repeat(Prefab("PowerEffect").transform, 14).ToArray();
			});

			GameObject cam = Obj("MainCamera", null, new Vector3(0, -2.5f, -5));
			// The tag is what Camera.main searches for, along with being active in the hierarchy.
			cam.tag = "MainCamera";
			cam.transform.rotation = Quaternion.Euler(15, 0, 0);
			cam.AddComponent<Camera>();
			cam.AddComponent<RotateCamera>();
			// The road materials come from the Renderers that art added to the two road prefabs,
			// in road order A then B.
			Add<CurvedControlsjs>(cam, c => { c.cam = cam.transform; c.Mats = roads.Select(r => r.GetComponent<Renderer>().material).ToArray(); });

			// The HUD: distance, coins and kills, the fire button, the pause button and its alert.
			RectTransform hud = Canvas("GamePlayCanvas");
			UIText("DistanceLabel", hud, "", -350, 340).gameObject.AddComponent<AkTextUpdater>().number = 1;
			UIText("CoinsLabel", hud, "", -50, 340).gameObject.AddComponent<AkTextUpdater>().number = 2;
			// The three HUD labels differ only by their updater number: 1 for distance, 2 for
			// coins, 3 for cars destroyed.
			UIText("CarsDestroyedLabel", hud, "", 250, 340).gameObject.AddComponent<AkTextUpdater>().number = 3;
			Add<ButtonResponder>(UIRaw("btn_Fire", hud, "btn_fire", 420, -20, 140, 140).gameObject, b => b.buttonNumber = 1000);
			RawImage pauseBg = UIRaw("PauseBlackBg", hud, "black_bg", 0, 0, 1024, 768);
			RectTransform pauseAlert = UIRaw("PauseAlert", hud, "pause_alert", 0, 0, 400, 300).rectTransform;
			Add<ButtonResponseResume>(UIRaw("btn_Resume", pauseAlert, "btn_resume", -90, -80, 160, 60).gameObject, b => { b.pauseAlert = pauseAlert; b.blackBg = pauseBg.transform; });
			Add<ButtonResponder>(UIRaw("btn_Restart", pauseAlert, "btn_restart", 90, -80, 160, 60).gameObject, b => b.buttonNumber = 3);
			// The pause and resume buttons receive the same alert and black background, so one
			// shows what the other hides.
			Add<ButtonResponsePause>(UIRaw("btn_Pause", hud, "btn_pause", 470, 340, 60, 60).gameObject, b => { b.pauseAlert = pauseAlert; b.blackBg = pauseBg.transform; });
			Add<AkCanvasScaler>(hud.gameObject, s => { s.UI_SCALE_MODE = UiScaleMode.MatchWidth; s.referenceResolution = new Vector2(1024, 768); });

			// Monitor's alerts above the game-over panel: the purchase answer (21/22, closed by 1003), the wait alert, the buy-coins confirm (1004).
			RectTransform alerts = Canvas("AlertCanvas");
			// The alert canvas is created after the game-over and HUD canvases.
			Add<Monitor>(alerts.gameObject, m =>
			{
				m.blackBg = UIRaw("AlertBlackBg", alerts, "black_bg", 0, 0, 1024, 768).transform;
				m.waitAlert = UIRaw("WaitAlert", alerts, "wait_alert", 0, 220, 300, 100).transform;
				RectTransform alert = UIRaw("Alert", alerts, "alert", 0, 220, 500, 160).rectTransform;
				// Numbers 21 and 22 route the purchase answer's heading and message into the
				// alert.
				UIText("AlertHeading", alert, "", 0, 50, 400).gameObject.AddComponent<AkTextUpdater>().number = 21;
				UIText("AlertMessage", alert, "", 0, 10, 400).gameObject.AddComponent<AkTextUpdater>().number = 22;
				Add<ButtonResponder>(UIRaw("btn_AlertOk", alert, "btn_ok", -150, -40, 120, 40).gameObject, b => b.buttonNumber = 1003);
				m.alert = alert;
				RectTransform confirm = UIRaw("ConfirmAlert", alerts, "confirm_alert", 0, 220, 500, 160).rectTransform;
				Add<ButtonResponder>(UIRaw("btn_BuyCoins", confirm, "btn_buy_coins", 150, -40, 120, 40).gameObject, b => b.buttonNumber = 1004);
				// The confirm alert is laid out at the same spot as the answer alert, at y 220.
				m.confirmAlert = confirm;
			});

			// The legacy pause button and its dialog (resume, garage, main menu).
			GUITexture dialog = GuiTex("PauseDialog", "pause_dialog", 280, 130, 420, 90, 3);
			GUITexture resume = GuiTex("btn_ResumeGame", "resume", 300, 150, 120, 50, 4);
			GUITexture garage = GuiTex("btn_GameGarage", "garage", 430, 150, 120, 50, 4);
			GUITexture menu = GuiTex("btn_GameMainMenu", "main_menu", 560, 150, 120, 50, 4);
			garage.gameObject.AddComponent<btn_GameGarage>();
			menu.gameObject.AddComponent<btn_GameMainMenu>();
			// The resume and pause scripts share the same dialog and three buttons, so both act on
			// one set of legacy elements.
			Add<btn_ResumeGame>(resume.gameObject, b => { b.alert = dialog; b.btn1 = resume; b.btn2 = garage; b.btn3 = menu; });
			Add<btn_PauseGame>(GuiTex("btn_PauseGame", "pause", 10, 698, 60, 60).gameObject, b => { b.alert = dialog; b.btn1 = resume; b.btn2 = garage; b.btn3 = menu; });

			// Touch controls; each set removes itself unless option1/option2 choose it.
			// (Accel_3 and Accel_4 drop their right button at once, so it is a small unused square.)
			Action<Type, float, float, float, float, float> controls = (kind, lx, ly, rx, ry, rsize) =>
			{
				GameObject go = Obj(kind.Name);
				// AddComponent(Type) adds the control by its runtime type, so the reflection below
				// sets its fields without a cast.
				Component ctl = go.AddComponent(kind);
				foreach (string side in new[] { "left", "right" })
				{
					bool left = side == "left";
					// Each control type needs public fields named leftbutton and rightbutton.
					// Otherwise GetField returns null and SetValue throws. The left button is
					// always 90 square; the right uses rsize, e.g. 40 square at (700, 220) for
					// Accel_3.
					kind.GetField(side + "button").SetValue(ctl, GuiTex(kind.Name + "_" + side, kind.Name + " " + side, left ? lx : rx, left ? ly : ry, left ? 90 : rsize, left ? 90 : rsize, 1, go.transform));
					// The glow textures are found the same way, through leftbuttonglow and
					// rightbuttonglow.
					kind.GetField(side + "buttonglow").SetValue(ctl, Tex(kind.Name + " " + side + " glow"));
				}
			};
			controls(typeof(Controls_Accel_1), 700, 20, 914, 20, 90);
			controls(typeof(Controls_Accel_2), 700, 120, 914, 120, 90);
			controls(typeof(Controls_Accel_3), 807, 20, 700, 220, 40);
			controls(typeof(Controls_Accel_4), 807, 120, 750, 220, 40);
			controls(typeof(Controls_Steer_2), 20, 20, 120, 20, 90);
			controls(typeof(Controls_Steer_3), 20, 120, 120, 120, 90);

			// The speed-line effect is placed at (0, -4, 3), ahead of the camera at z -5.
			GameObject fast = Obj("FastEffect", null, new Vector3(0, -4, 3));
			Renderer lines = fast.AddComponent<Renderer>();
			lines.material.mainTexture = Tex("speed lines");
			GameObject play = Obj("GamePlay");
			play.AddComponent<AudioSource>();
			Add<GamePlay>(play, g =>
			{
				g.roadPrefab = roads;
				g.oppVehiclePrefab = opponents;
				g.plrVehiclePrefab = players;
				// Twelve Vehicle slots are created, one per opponent model above.
				g.opponents = Enumerable.Range(0, 12).Select(i => new Vehicle()).ToArray();
				g.player = new Vehicle();
				g.fastEffect = fast.transform;
				g.gamePlayCanvas = hud;
				g.gameOverCanvas = gameOver;
				// The HUD font is created by name rather than loaded as a texture or clip.
				g.font = new Font("hud");
				g.blastSound = Clip("blast"); g.brakeSound = Clip("brake"); g.brake222Sound = Clip("brake2"); g.textSound = Clip("text");
				g.impactSound = Clip("impact"); g.bgMusic = Clip("gameMusic"); g.carEffect = Clip("engine"); g.highscoreSound = Clip("highscore");
				g.cashIncreaseSound = Clip("cashIncrease"); g.cashBonus = Clip("cashBonus");
				// Horns are clips horn1 to horn5 at indices 0 to 4.
				g.horns = Enumerable.Range(1, 5).Select(i => Clip("horn" + i)).ToArray();
				// Air sounds are clips air1 to air4 at indices 0 to 3.
				g.airSounds = Enumerable.Range(1, 4).Select(i => Clip("air" + i)).ToArray();
			});
		}
	}
}
