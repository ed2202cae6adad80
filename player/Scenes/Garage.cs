// The garage (VehicleSelection), ThemeSelection and Shop scenes: legacy GUITexture screens whose two
// frames slide apart on opening and close again before the next scene loads.
using System;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		/// <summary>A GUITexture button with its script, fields set by init.</summary>
		static T Button<T>(string name, string texture, float x, float y, float w, float h, Action<T> init = null, float z = 2, Transform parent = null) where T : Component
		{
			// The GUITexture is made first and the script T is added to the same object, so T
			// finds the texture beside it; z defaults to 2.
			return Add(GuiTex(name, texture, x, y, w, h, z, parent).gameObject, init);
		}

		/// <summary>The template AKLabel copies: one GUIText.</summary>
		static Transform LabelPrefab()
		{
			GameObject p = Prefab("label");
			p.AddComponent<GUIText>();
			return p.transform;
		}

		/// <summary>The two screen halves that slide off when the screen opens.</summary>
		static GUITexture[] Frames()
		{
			// Each half is Screen.width / 2 in integer division, for example 512 on a 1024-wide
			// screen, and z 10 puts them over every other element this file builds.
			return new[] { GuiTex("frameLeft", "frameLeft", 0, 0, Screen.width / 2, Screen.height, 10), GuiTex("frameRight", "frameRight", Screen.width / 2, 0, Screen.width / 2, Screen.height, 10) };
		}

		/// <summary>The buy prompt: StaticAlertGUI art (alerts 1-8 from the language table), buy, get-coins and cancel.</summary>
		static Transform Alert<TBuy, TCoins, TCancel>(out GUITexture buy, out GUITexture coins) where TBuy : Component where TCoins : Component where TCancel : Component
		{
			// Every alert piece is a child of this group, and the group is what the screen scripts
			// get as alertGroup.
			Transform group = Obj("alertGroup").transform;
			Add<StaticAlertGUI>(GuiTex("alert", null, 262, 230, 500, 320, 5, group).gameObject, a =>
			{
				// Sets public fields serial1..serial8 by reflection to 34..41; if StaticAlertGUI
				// lacked one of these fields, GetField would return null and SetValue would throw.
				for (int i = 1; i <= 8; i++) typeof(StaticAlertGUI).GetField("serial" + i).SetValue(a, 33 + i);
			});
			// Buy and get-coins are handed back through out parameters for the screen script, but
			// the cancel button is not.
			buy = Button<TBuy>("btn_Buy", "Buy", 300, 250, 130, 60, null, 6, group).GetComponent<GUITexture>();
			coins = Button<TCoins>("btn_GetCoins", "Getcoins", 447, 250, 130, 60, null, 6, group).GetComponent<GUITexture>();
			Button<TCancel>("btn_Cancel", "Cancel", 594, 250, 130, 60, null, 6, group);
			return group;
		}

		/// <summary>A car body or its reflection: a renderer and two wheels.</summary>
		static GameObject Body(string name, Transform stand, Vector3 position)
		{
			GameObject body = Obj(name, stand, position);
			body.AddComponent<MeshRenderer>();
			Transform wheels = Obj("wheels", body.transform).transform;
			Obj("wheelFront", wheels).AddComponent<MeshRenderer>();
			Obj("wheelRear", wheels).AddComponent<MeshRenderer>();
			return body;
		}

		[Scene("VehicleSelection")]
		static void Garage()
		{
			Bridge();
			Persistent();
			Transform label = LabelPrefab();
			GUITexture[] frames = Frames();
			Transform stand = Obj("CarStand").transform;
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 8.3f, -10));
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			Add<SmoothFollowCopy>(cam, s => s.target = stand);
			Transform[] cars = new Transform[5], mirrors = new Transform[5];
			for (int n = 1; n <= 5; n++)
			{
				// Both bodies hang under the stand: the car at its origin and the reflection 2
				// units below.
				GameObject mirror = Body("Car" + n + "Reflection", stand, new Vector3(0, -2, 0)), car = Body("Car" + n, stand, Vector3.zero);
				// The closure reads k; because Add runs init at once, it sees the value for this
				// pass.
				int k = n;
				Add<VehicleTextureLinks>(car, l =>
				{
					l.reflection = mirror.transform;
					l.reflectionWheels = mirror.transform.Find("wheels");
					l.wheels = car.transform.Find("wheels");
					l.textures = new Texture[8];
					l.tyres = new Texture[8];
					// Paint textures are per car (for example "car3_paint2"), but the tyre roles
					// carry no car number, so Tex's cache gives every car the same eight tyre
					// textures.
					for (int j = 1; j <= 8; j++) { l.textures[j - 1] = Tex("car" + k + "_paint" + j); l.tyres[j - 1] = Tex("tyre" + j); }
				});
				car.AddComponent<VehicleBase>();
				Add<BoxCollider>(car, c => c.size = new Vector3(6, 3, 6));
				cars[n - 1] = car.transform;
				mirrors[n - 1] = mirror.transform;
			}
			// Screen origin is bottom left, so y 688 with height 60 puts these buttons at the top
			// of a 768-high screen.
			Button<btn_VS_Back>("btn_VS_Back", "Back", 20, 688, 120, 60);
			Button<btn_VehicleDisplayShop>("btn_VehicleDisplayShop", "Shop", 160, 688, 120, 60);
			Button<btn_VehiclePrev>("btn_VehiclePrev", "Prev", 20, 354, 60, 60);
			Button<btn_VehicleNext>("btn_VehicleNext", "Next", 944, 354, 60, 60);
			Button<btn_VehiclePlay>("btn_VehiclePlay", "Play", 864, 20, 140, 60);
			Transform features = Obj("featuresGroup").transform;
			string[] tabs = { "paintTab", "tyreTab", "upgradeTab" }, stats = { "speed", "handling", "braking" };
			for (int i = 0; i < 3; i++)
			{
				int k = i;
				// The three tabs are btnType 1 with btnNumber 2..4 and serial 10..12, at x 300,
				// 440 and 580.
				Button<btn_VehicleSelection>(tabs[i], null, 300 + i * 140, 180, 120, 40, b => { b.btnType = 1; b.btnNumber = k + 2; b.serial = 10 + k; b.glowTexture = Tex(tabs[k] + "Glow"); }, 2, features);
				// The stat buttons are btnType 4 with btnNumber 1..3 at y 600, 530 and 460, and
				// their ZoomingGUINew uses the same serial, 13..15, as the button.
				Button<btn_VehicleSelection>("btn_" + stats[i], null, 860, 600 - i * 70, 140, 60, b => { b.btnType = 4; b.btnNumber = k + 1; b.serial = 13 + k; b.labelPrefab = label; b.glowTexture = Tex(stats[k] + "Maxed"); }, 2, features)
					.gameObject.AddComponent<ZoomingGUINew>().serial = 13 + i;
			}
			for (int j = 1; j <= 8; j++)
			{
				int k = j;
				// Paint and tyre swatches share x = 40 + (j-1)*95, running from 40 to 705, with
				// paint at y 100 and tyres at y 20.
				Button<btn_VehicleSelection>("paint" + j, "paint" + j, 40 + (j - 1) * 95, 100, 80, 60, b => { b.btnType = 2; b.btnNumber = k; b.labelPrefab = label; b.glowTexture = Tex("paint" + k + "Locked"); }, 2, features);
				Button<btn_VehicleSelection>("tyre" + j, "tyre" + j, 40 + (j - 1) * 95, 20, 80, 60, b => { b.btnType = 3; b.btnNumber = k; b.labelPrefab = label; b.glowTexture = Tex("tyre" + k + "Locked"); }, 2, features);
			}
			// Both borders start at (0,0) on z 1, under the swatches on z 2.
			GUITexture colourBorder = GuiTex("paintBorder", "paintBorder", 0, 0, 80, 60, 1, features), tyreBorder = GuiTex("tyreBorder", "tyreBorder", 0, 0, 80, 60, 1, features);
			Transform lockGroup = Obj("lockGroup").transform;
			GuiTex("lock", "lock", 472, 560, 80, 80, 1, lockGroup);
			Button<btn_VehicleBuyAlert>("btn_VehicleBuyAlert", "BuyCar", 420, 480, 184, 60, null, 2, lockGroup);
			GUITexture buy, coins;
			// The get-coins button reuses btn_VehicleDisplayShop, the same script as the top Shop
			// button.
			Transform alert = Alert<btn_VehicleBuyConfirm, btn_VehicleDisplayShop, btn_VehicleBuyCancel>(out buy, out coins);
			GUITexture[] bars = new GUITexture[3], lines = new GUITexture[3];
			for (int i = 0; i < 3; i++)
			{
				// Bars and max lines sit at y 600, 560 and 520; each max line is 4 pixels wide and
				// starts at x 0.
				bars[i] = GuiTex(stats[i] + "Bar", "bar", 40, 600 - i * 40, 200, 16, 1);
				lines[i] = GuiTex(stats[i] + "MaxLine", "maxLine", 0, 600 - i * 40, 4, 16, 1);
			}
			GameObject garage = Obj("Garage");
			garage.AddComponent<AudioSource>();
			Add<VehicleSelection>(garage, v => v.labelPrefab = label);
			Add<VehicleDisplayRotation>(garage, v =>
			{
				v.frameLeft = frames[0]; v.frameRight = frames[1];
				v.closeSound = Clip("close"); v.cashSound = Clip("cash");
				// The chained assignment starts car, colour and tyre all at 1.
				v.currentlyDisplayedCar = v.currentColour = v.currentTyre = 1;
				v.vehiclesArray = cars; v.vehiclesReflectonArray = mirrors;
				v.labelPrefab = label;
				v.speedBar = bars[0]; v.handlingBar = bars[1]; v.breakBar = bars[2];
				v.speedMaxLine = lines[0]; v.handlingMaxLine = lines[1]; v.breakMaxLine = lines[2];
				v.cashGui = GuiTex("cashIcon", "cash", 0, 0, 40, 40, 1);
				v.featuresGroup = features; v.lockGroup = lockGroup; v.alertGroup = alert;
				v.buyButton = buy; v.getcoinsButton = coins;
				v.colourBorder = colourBorder; v.tyreBorder = tyreBorder;
			});
		}

		[Scene("ThemeSelection")]
		static void Themes()
		{
			Bridge();
			Persistent();
			Transform label = LabelPrefab();
			GUITexture[] frames = Frames();
			// The full-screen loading image sits at z 9, just under the frames, and each theme
			// button gets it as hideBg.
			Transform loading = GuiTex("loading", "loading", 0, 0, Screen.width, Screen.height, 9).transform;
			GUITexture[] themes = new GUITexture[4];
			for (int n = 1; n <= 4; n++)
			{
				string t = "theme" + n;
				int k = n;
				// Theme tiles sit at x 52, 292, 532 and 772, 200 wide, so the last one ends at
				// 972.
				themes[n - 1] = Button<btn_ThemeBuySelect>(t, t, 52 + (n - 1) * 240, 300, 200, 200, b =>
				{
					b.normalTexture = Tex(t); b.glowTexture = Tex(t + "Glow");
					b.lockNormalTexture = Tex(t + "Locked"); b.lockGlowTexture = Tex(t + "LockedGlow");
					b.hideBg = loading; b.btnNumber = k;
				}).GetComponent<GUITexture>();
			}
			Button<btn_ThemeBack>("btn_ThemeBack", "Back", 20, 688, 120, 60);
			Button<btn_ThemeDisplayShop>("btn_ThemeDisplayShop", "Shop", 160, 688, 120, 60);
			Button<btn_StartGame_111>("btn_StartGame_111", "StartGame", 864, 20, 140, 60, b => b.glowTexture = Tex("StartGameGlow"));
			GUITexture buy, coins;
			Transform alert = Alert<btn_ThemeBuyConfirm, btn_ThemeDisplayShop, btn_ThemeBuyCancel>(out buy, out coins);
			GameObject go = Obj("ThemeSelection");
			go.AddComponent<AudioSource>();
			Add<ThemeSelection>(go, s =>
			{
				// Only themes 2 to 4 are passed to ThemeSelection; theme 1 is not given to it.
				s.btn2 = themes[1]; s.btn3 = themes[2]; s.btn4 = themes[3];
				s.frameLeft = frames[0]; s.frameRight = frames[1];
				s.closeSound = Clip("close"); s.cashSound = Clip("cash");
				s.alertGroup = alert; s.buyButton = buy; s.getcoinsButton = coins;
				s.labelPrefab = label;
			});
		}

		[Scene("Shop")]
		static void ShopScene()
		{
			Bridge();
			Persistent();
			Transform label = LabelPrefab();
			GUITexture[] frames = Frames();
			Transform hideBg = GuiTex("hideBg", "waiting", 0, 0, Screen.width, Screen.height, 8).transform;
			Transform alert = Obj("alertGroup").transform;
			// Unlike Alert, the shop prompt has a single Ok button and fixed art.
			GuiTex("alert", "purchaseAlert", 262, 230, 500, 320, 5, alert);
			Button<btn_ShopOk>("btn_ShopOk", "Ok", 447, 250, 130, 60, null, 6, alert);
			GUITexture[] packs = new GUITexture[4];
			for (int n = 1; n <= 4; n++)
			{
				int k = n;
				// Each pack button's btnNumber is its pack number, 1 to 4.
				packs[n - 1] = Button<btn_ShopBuyCoins>("pack" + n, "pack" + n, 52 + (n - 1) * 240, 300, 200, 200, b => b.btnNumber = k).GetComponent<GUITexture>();
			}
			Button<btn_ShopBack>("btn_ShopBack", "Back", 20, 688, 120, 60);
			Button<btn_ShopPlay>("btn_ShopPlay", "Play", 864, 20, 140, 60);
			GameObject go = Obj("Shop");
			go.AddComponent<AudioSource>();
			Add<Shop>(go, s =>
			{
				s.btn1 = packs[0]; s.btn2 = packs[1]; s.btn3 = packs[2]; s.btn4 = packs[3];
				s.frameLeft = frames[0]; s.frameRight = frames[1];
				s.closeSound = Clip("close"); s.bonusSound = Clip("bonus");
				s.alertGroup = alert; s.hideBg = hideBg; s.labelPrefab = label;
			});
		}
	}
}
