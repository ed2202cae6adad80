// Jobs 4 (garage browsing), 5 (garage buying), 6 (garage navigation), 7 (themes) and 8 (shop), and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GarageTests
	{
		// Garage: top bar, side arrows, play (Shop's and ThemeSelection's back, shop and play/start sit at the same rects),
		// tabs, speed upgrade, the locked car's buy button, and the prompt's buy, get-coins (Shop's OK) and cancel.
		const string Back = "click 80 718", ShopButton = "click 220 718", Prev = "click 50 384", Next = "click 974 384", Play = "click 934 50";
		const string TyreTab = "click 500 200", UpgradeTab = "click 640 200", Speed = "click 880 640", BuyCar = "click 512 510";
		const string Buy = "click 365 280", Ok = "click 512 280", Cancel = "click 659 280";
		// Paint and tyre rows (the lower part of a button, below its price label); theme and pack buttons in a row.
		static string Paint(int j) { return "click " + (80 + (j - 1) * 95) + " 110"; }
		/// <summary>
		/// Tyre buttons share the paint columns, x = 80 + (j − 1) × 95, for example j = 4 → 365,
		/// one row lower at y = 30.
		/// </summary>
		static string Tyre(int j) { return "click " + (80 + (j - 1) * 95) + " 30"; }
		/// <summary>
		/// Big buttons sit 240 apart from x = 152, so n = 2 → 392.
		/// </summary>
		static string Big(int n) { return "click " + (152 + (n - 1) * 240) + " 450"; }

		static void Start(string scene)
		{
			// These navigation statics carry over between tests and are cleared before each start.
			// zCor is reset to 10 because the drag test expects it to fall below 10.
			VehicleDisplayRotation.navigate = VehicleDisplayRotation.navigateBackUp = 0;
			ThemeSelection.navigate = ThemeSelection.navigateBackUp = 0;
			Shop.navigate = Shop.navigateBackUp = 0;
			SmoothFollowCopy.zCor = 10;
			Game.Start(scene);
			// Forty frames let the scene finish its entry before any click.
			Game.Do("run 40");
		}

		/// <summary>Cash the way the game gets it: garage, its shop button, a paid pack, OK, play back to the garage.</summary>
		static void Funded()
		{
			Start("VehicleSelection");
			NativeServices.answerPaid = true;
			// Shop pack 1, paid, gives 45000 cash. OK closes the notice and Play returns to the
			// garage.
			Game.Do(ShopButton, "run 60", Big(1), "run 2", Ok, Play, "run 60");
			Assert.Equal(45000, PlayerPrefs.GetInt("availableCash"));
		}

		/// <summary>
		/// A request counts whether the engine logged a load or an unknown scene for that name.
		/// </summary>
		static bool Asked(string scene) { return Game.log.Any(l => l.EndsWith("load " + scene) || l.EndsWith("unknown scene " + scene)); }

		/// <summary>
		/// Passing "" matches any alert texture, so Alert("") being false means no alert is
		/// showing.
		/// </summary>
		static bool Alert(string art) { return Game.ScreenText().Contains("alert GUITexture " + art); }

		[Fact]
		public void Garage_browses_cars_applies_paint_and_tyre_and_turns_on_drag()
		{
			Start("VehicleSelection");
			Assert.Contains("Car1 MeshRenderer car1_paint1", Game.ScreenText());
			// Car 1's speed bar is 70 wide. Car 2's is 80, with "40" as its speed.
			Assert.Contains("speedBar GUITexture bar (40, 600, 70, 16)", Game.ScreenText());
			Game.Do(Next, "run 2");
			string s = Game.ScreenText();
			Assert.Contains("Car2 MeshRenderer car2_paint1", s);
			Assert.DoesNotContain("Car1 ", s);
			Assert.Contains("speedBar GUITexture bar (40, 600, 80, 16)", s);
			Assert.Contains("GUIText \"40\"", s);
			// A locked car: lock and price shown, the features moved off screen.
			Assert.Contains("lock GUITexture lock", s);
			Assert.Contains("GUIText \"5000\"", s);
			Assert.Matches(@"paint1 GUITexture paint1 \(40, -\d+", s);
			// Back on car 1, paint 2 and tyre 3 apply to the car and its reflection and are saved
			// per car.
			Game.Do(Prev, "run 2", Paint(2), "run 2", TyreTab, "run 2", Tyre(3), "run 2");
			s = Game.ScreenText();
			Assert.DoesNotContain("lock GUITexture", s);
			Assert.Contains("Car1 MeshRenderer car1_paint2", s);
			Assert.Contains("Car1Reflection MeshRenderer car1_paint2", s);
			Assert.Contains("wheelFront MeshRenderer tyre3", s);
			Assert.Equal(2, PlayerPrefs.GetInt("selectedColour1"));
			Assert.Equal(3, PlayerPrefs.GetInt("selectedTyre1"));
			Transform car = Engine.Objects.First(o => o.name == "Car1").transform, cam = Camera.main.transform;
			Vector3 camAt = cam.position;
			// Dragging turns the car, pulls zCor below 10 and moves the camera. After 600 frames
			// the car's speed is 0.
			Game.Do("drag 512 330 400 300", "run 1");
			Assert.NotEqual(0, car.eulerAngles.y, 1);
			Assert.True(SmoothFollowCopy.zCor < 10);
			Assert.NotEqual(camAt, cam.position);
			Game.Do("run 600");
			Assert.Equal(0, car.GetComponent<VehicleBase>().speed);
		}

		[Fact]
		public void Garage_buys_car_paint_tyre_and_upgrade_with_cash_from_a_paid_pack()
		{
			Funded();
			Assert.Contains("GUIText \"45000\"", Game.ScreenText());
			// Car 2 costs 5000 (45000 → 40000). Paint 4 and tyre 5 cost 1000 each, and a speed
			// level costs 500, raising speedPercernt2 from 40 to 45.
			Game.Do(Next, "run 2", BuyCar, "run 2");
			Assert.True(Alert("UnlockCar_en"));
			Game.Do(Buy, "run 2");
			Assert.Equal(40000, PlayerPrefs.GetInt("availableCash"));
			Assert.Equal(1, PlayerPrefs.GetInt("vehicleStatus2"));
			Assert.DoesNotContain("lock GUITexture", Game.ScreenText());
			Game.Do(Paint(4), "run 2");
			Assert.True(Alert("UnlockPaint_en"));
			Game.Do(Buy, "run 2");
			Assert.Equal(39000, PlayerPrefs.GetInt("availableCash"));
			Assert.Equal(1, PlayerPrefs.GetInt("paintStatus2_4"));
			Assert.Contains("Car2 MeshRenderer car2_paint4", Game.ScreenText());
			Game.Do(TyreTab, "run 2", Tyre(5), "run 2", Buy, "run 2");
			Assert.Equal(38000, PlayerPrefs.GetInt("availableCash"));
			Assert.Equal(1, PlayerPrefs.GetInt("tyreStatus2_5"));
			Assert.Contains("wheelFront MeshRenderer tyre5", Game.ScreenText());
			Game.Do(UpgradeTab, "run 2", Speed, "run 2");
			Assert.True(Alert("UnlockSpeed_en"));
			Game.Do(Buy, "run 2");
			Assert.Equal(37500, PlayerPrefs.GetInt("availableCash"));
			Assert.Equal(45, PlayerPrefs.GetInt("speedPercernt2"));
			string s = Game.ScreenText();
			Assert.Contains("GUIText \"45\"", s);
			Assert.Contains("GUIText \"37500\"", s);
			Assert.DoesNotContain("alert GUITexture", s);
		}

		[Fact]
		public void Upgrade_price_steps_by_500_and_turns_minus_one_at_the_limit()
		{
			Funded();
			Game.Do(UpgradeTab, "run 2");
			// Each level costs 500 more than the last: 500 + 1000 + 1500 = 3000, so 45000 → 42000
			// and the speed rises to 50.
			foreach (int price in new[] { 500, 1000, 1500 })
			{
				Assert.Contains("GUIText \"" + price + "\" (927.2, 601.2", Game.ScreenText());
				Game.Do(Speed, "run 2", Buy, "run 2");
			}
			Assert.Equal(50, PlayerPrefs.GetInt("speedPercernt1"));
			Assert.Equal(42000, PlayerPrefs.GetInt("availableCash"));
			// At the limit the price becomes −1. Its label at (927.2, 601.2) is removed, the
			// button shows speedMaxed and a tap opens no prompt.
			Assert.Equal(-1, VehicleDisplayRotation.upgradePrice[1]);
			Game.Do(Speed, "run 2");
			string s = Game.ScreenText();
			Assert.Contains("btn_speed GUITexture speedMaxed", s);
			Assert.DoesNotContain("(927.2, 601.2", s);
			Assert.DoesNotContain("alert GUITexture", s);
		}

		[Fact]
		public void Paints_and_tyres_1_to_3_are_owned_others_prompt_and_cancel_restores()
		{
			Start("VehicleSelection");
			// Fresh prefs own paints and tyres 1 to 3 on all five cars, and 4 to 8 on none.
			for (int car = 1; car <= 5; car++)
				for (int j = 1; j <= 8; j++)
				{
					Assert.Equal(j <= 3 ? 1 : 0, PlayerPrefs.GetInt("paintStatus" + car + "_" + j));
					Assert.Equal(j <= 3 ? 1 : 0, PlayerPrefs.GetInt("tyreStatus" + car + "_" + j));
				}
			// Paint 6 costs cash the player lacks, so the prompt offers get-coins instead of buy.
			// Cancel puts back paint 3, the last one chosen.
			Game.Do(Paint(3), "run 2", Paint(6), "run 2");
			string s = Game.ScreenText();
			Assert.Contains("alert GUITexture UnlockCash_en", s);
			Assert.Contains("btn_GetCoins GUITexture", s);
			Assert.DoesNotContain("btn_Buy GUITexture", s);
			Game.Do(Cancel, "run 2");
			Assert.False(Alert(""));
			Assert.Contains("Car1 MeshRenderer car1_paint3", Game.ScreenText());
			Assert.Equal(3, PlayerPrefs.GetInt("selectedColour1"));
			// The same happens for tyres: tyre 7 prompts, and cancelling restores tyre 2.
			Game.Do(TyreTab, "run 2", Tyre(2), "run 2", Tyre(7), "run 2");
			Assert.True(Alert("UnlockCash_en"));
			Game.Do(Cancel, "run 2");
			Assert.False(Alert(""));
			Assert.Contains("wheelFront MeshRenderer tyre2", Game.ScreenText());
			Assert.Equal(2, VehicleDisplayRotation.selectedTyre);
			Assert.Equal(0, PlayerPrefs.GetInt("availableCash"));
		}

		[Theory]
		[InlineData("VehicleSelection", Back, "Menu")]
		[InlineData("VehicleSelection", Play, "ThemeSelection")]
		[InlineData("VehicleSelection", ShopButton, "Shop")]
		[InlineData("ThemeSelection", Back, "VehicleSelection")]
		[InlineData("ThemeSelection", ShopButton, "Shop")]
		[InlineData("ThemeSelection", Play, "GamePlay_1")]
		[InlineData("Shop", Back, "Menu")]
		[InlineData("Shop", Play, "VehicleSelection")]
		public void Buttons_lead_to_their_scenes(string scene, string button, string next)
		{
			Start(scene);
			// Thirty frames give each button time to request its scene.
			Game.Do(button, "run 30");
			Assert.True(Asked(next));
		}

		[Fact]
		public void Locked_theme_is_bought_with_cash_then_loads_and_start_loads_the_saved_theme()
		{
			Funded();
			// Theme 2 costs 20000. The first tap only prompts, and buying leaves 45000 − 20000 =
			// 25000 with the theme's lock art gone.
			Game.Do(Play, "run 60", Big(2), "run 2");
			Assert.True(Alert("UnlockTheme_en"));
			Assert.False(Asked("GamePlay_2"));
			Game.Do(Buy, "run 2");
			Assert.Equal(25000, PlayerPrefs.GetInt("availableCash"));
			Assert.Equal(1, PlayerPrefs.GetInt("themeStatus_2"));
			string s = Game.ScreenText();
			Assert.Contains("theme2 GUITexture theme2 ", s);
			Assert.Contains("GUIText \"25000\"", s);
			Assert.DoesNotContain("GUIText \"20000\"", s);
			// A second tap on the owned theme saves it as selected and requests GamePlay_2.
			Game.Do(Big(2), "run 2");
			Assert.Equal(2, PlayerPrefs.GetInt("selectedTheme"));
			Assert.True(Asked("GamePlay_2"));
			Engine.LoadScene("ThemeSelection");
			Game.log.Clear();
			// The log is cleared first, so the Jump button's request for GamePlay_2 shows that it
			// starts the saved theme.
			Game.Do("run 40", "button Jump", "run 2");
			Assert.True(Asked("GamePlay_2"));
		}

		[Fact]
		public void Unowned_theme_without_cash_opens_the_get_coins_prompt()
		{
			Start("VehicleSelection");
			// Without cash, theme 3 shows the get-coins prompt with "55000 CASH?" and neither
			// loads nor unlocks.
			Game.Do(Play, "run 60", Big(3), "run 2");
			Assert.True(Alert("UnlockCash_en"));
			Assert.Contains("55000 CASH?", Game.ScreenText());
			Assert.False(Asked("GamePlay_3"));
			Assert.Equal(0, PlayerPrefs.GetInt("themeStatus_3"));
		}

		[Fact]
		public void Shop_pack_fails_unpaid_and_adds_its_cash_when_paid()
		{
			Start("VehicleSelection");
			// An unpaid answer logs the failure, adds no cash and shows no purchase text.
			Game.Do(ShopButton, "run 60", Big(1), "run 2");
			Assert.True(Game.Logged("billing: in-app request 1 not paid"));
			Assert.True(Game.Logged("Failed Purchased"));
			Assert.Equal(0, PlayerPrefs.GetInt("availableCash"));
			Assert.DoesNotContain("PURCHASE", Game.ScreenText());
			NativeServices.answerPaid = true;
			// Paid pack 2 adds 100000 and shows a success text until OK is tapped.
			Game.Do(Big(2), "run 2");
			Assert.True(Game.Logged("INAPP_2 Purchased"));
			Assert.Equal(100000, PlayerPrefs.GetInt("availableCash"));
			string s = Game.ScreenText();
			Assert.Contains("GUIText \"100000\"", s);
			Assert.Contains("PURCHASE SUCCESSFULL", s);
			Game.Do(Ok, "run 2");
			Assert.DoesNotContain("PURCHASE", Game.ScreenText());
		}
	}
}
