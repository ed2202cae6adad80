// Game over (the strip, unlocks, count-up), MainScreen (upgrades, buy-coins, toggle), the banners
// and the canvas scalers.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GameOverTests
	{
		/// <summary>
		/// Each pair is written as an int pref; a repeated key keeps its last value.
		/// </summary>
		static void Prefs(params (string key, int value)[] values) { foreach (var v in values) PlayerPrefs.SetInt(v.key, v.value); }

		/// <summary>
		/// Listed objects sit on lines that start with two spaces, their name and a space. The
		/// first match is returned, or null when the element is not on screen, which is how a
		/// closed alert is detected.
		/// </summary>
		static string Line(string name) { return Game.ScreenText().Split('\n').FirstOrDefault(l => l.StartsWith("  " + name + " ")); }

		/// <summary>MainScreen with these prefs set before its first frame, then three frames run.</summary>
		static void MainScreen(params (string, int)[] values)
		{
			// alertStatus is cleared after Start, and the prefs are set before any frame runs, so
			// the screen's first frame reads them.
			Game.Start("MainScreen");
			Monitor.alertStatus = 0;
			Prefs(values);
			Game.Do("run 3");
		}

		/// <summary>The game-over canvas alone, started with these prefs as GamePlay starts it when a run ends.</summary>
		static void GameOver(params (string, int)[] values)
		{
			// The canvas is registered as a scene of its own. startNow is then started by hand,
			// after the prefs are written, so it sees the finished run's totals.
			Engine.Register("GameOver", () => Player.Scenes.GameOverCanvas());
			Game.Start("GameOver");
			Prefs(values);
			StripManager.@delegate.StartCoroutine(StripManager.@delegate.startNow());
		}

		/// <summary>
		/// The cast throws InvalidCastException for a Transform that is not a RectTransform.
		/// </summary>
		static float Y(Transform t) { return ((RectTransform)t).anchoredPosition.y; }

		[Fact]
		public void Game_over_animates_unlocks_counts_up_and_leaves()
		{
			// This run covers 1500 − 500 = 1000 m, 40 − 10 = 30 coins and 5 − 2 = 3 cars.
			GameOver(("startingDistance", 500), ("totalDistance", 1500), ("startingCoinsCollected", 10), ("totalCoinsCollected", 40), ("startingCarsDestroyed", 2), ("totalCarsDestroyed", 5));
			Game.Do("run 45");
			// At frame 45 the distance label is mid-count, showing neither the start value of 0.50
			// nor the total of 1.50.
			string mid = StripManager.@delegate.playerKmsLabel.text;
			Assert.NotEqual("0.50 Kms", mid);
			Assert.NotEqual("1.50 Kms", mid);
			Game.Do("run 100");
			Assert.Contains("\"Power 1 Unlocked!\"", Line("UnlockAlertHeading"));
			Assert.Equal(1, PlayerPrefs.GetInt("powersUnlocked"));
			// A tap at (512, 244) dismisses the unlock alert. The 400 frames let the count-up
			// reach its final values, and the strip ends at y = −220.
			Game.Do("run 60", "click 512 244", "run 400");
			Assert.Equal(-220, Y(StripManager.@delegate.rankAlert));
			Assert.Contains("\"1.50 Kms\"", Line("TotalDistanceLabel"));
			// The run distance is (1500 − 500) / 1000 = 1.00 Kms.
			Assert.Contains("\"1.00 Kms\"", Line("RunDistanceLabel"));
			Assert.Contains("\"30\"", Line("RunCoinsLabel"));
			Assert.Contains("\"5\"", Line("TotalCarsDestroyedLabel"));
			// The left button at (362, 484) loads GamePlay_1. After a fresh start, the right one
			// at (662, 484) loads MainScreen.
			Game.Do("click 362 484");
			Assert.Equal("GamePlay_1", Application.loadedLevelName);
			Game.Start("GameOver");
			Monitor.alertStatus = 0;
			Game.Do("run 2", "click 662 484", "run 1");
			Assert.Equal("MainScreen", Application.loadedLevelName);
		}

		/// <summary>
		/// Each row gives a span from start to total, the power it unlocks (0 for none) and the
		/// themesUnlocked value. For example, 4500 → 5000 unlocks no power but sets themes to 2.
		/// </summary>
		[Theory]
		[InlineData(2500, 3000, 3, 1)]
		[InlineData(4500, 5000, 0, 2)]
		[InlineData(5500, 6000, 5, 1)]
		[InlineData(9500, 10000, 0, 3)]
		[InlineData(13500, 20000, 12, 1)]
		public void Each_goal_unlocks_its_power_or_theme(int start, int total, int power, int theme)
		{
			MainScreen(("startingDistance", start), ("totalDistance", total));
			StripManager.@delegate.checkWhetherSomethingUnlocked();
			Assert.Equal(power, PlayerPrefs.GetInt("powersUnlocked"));
			Assert.Equal(power, PlayerPrefs.GetInt("justUnlockedPower"));
			Assert.Equal(theme, PlayerPrefs.GetInt("themesUnlocked"));
		}

		[Fact]
		public void One_alert_per_reached_goal_shown_one_per_tap()
		{
			// The span from 500 to 3200 passes three power goals. Each alert needs 60 frames to
			// appear and shows that power's heading and icon, and each tap brings up the next one.
			MainScreen(("startingDistance", 500), ("totalDistance", 3200));
			StripManager.@delegate.checkWhetherSomethingUnlocked();
			foreach (string reward in new[] { "Power 1", "Power 2", "Power 3" })
			{
				Game.Do("run 60");
				Assert.Equal(reward + " Unlocked!", StripManager.@delegate.alertHeading.text);
				Assert.Equal("reward " + reward, StripManager.@delegate.alertIcon.texture.name);
				Game.Do("click 512 244");
			}
			Game.Do("run 5");
			// After the last tap the alert is scaled to zero, which hides it.
			Assert.Equal(Vector3.zero, StripManager.@delegate.alert.localScale);
			Assert.Equal(3, PlayerPrefs.GetInt("powersUnlocked"));
		}

		/// <summary>
		/// The second row has a zero distance and zero coins, but 26 cars.
		/// </summary>
		[Theory]
		[InlineData(1234, 37, 3)]
		[InlineData(0, 0, 26)]
		public void Count_up_ends_on_the_exact_totals(int distance, int coins, int cars)
		{
			// No startingCarsDestroyed is set, so the run's cars equal the total. For 1234 m the
			// run label reads 1.234 → "1.23 Kms" and the total reads 1934 / 1000 → "1.93 Kms".
			MainScreen(("startingDistance", 700), ("totalDistance", 700 + distance), ("startingCoinsCollected", 5), ("totalCoinsCollected", 5 + coins), ("totalCarsDestroyed", cars));
			GameOverScript.@delegate.StartCoroutine(GameOverScript.@delegate.updateLabels());
			Game.Do("run 20");
			// alertStatus is 1 while the labels count up and goes back to 0 once they finish.
			Assert.Equal(1, Monitor.alertStatus);
			Game.Do("run 400");
			Assert.Equal(0, Monitor.alertStatus);
			Assert.Contains(string.Format("\"{0:F2} Kms\"", distance / 1000f), Line("RunDistanceLabel"));
			Assert.Contains(string.Format("\"{0:F2} Kms\"", (700 + distance) / 1000f), Line("TotalDistanceLabel"));
			Assert.Contains("\"" + coins + "\"", Line("RunCoinsLabel"));
			Assert.Contains("\"" + (5 + coins) + "\"", Line("TotalCoinsLabel"));
			Assert.Contains("\"" + cars + "\"", Line("RunCarsDestroyedLabel"));
			Assert.True(Game.Logged("sound tick"));
		}

		[Fact]
		public void Strip_toggle_is_ignored_while_a_tween_runs()
		{
			// A 300 m span leaves the strip collapsed at −220 after 200 frames.
			GameOver(("startingDistance", 500), ("totalDistance", 800));
			Game.Do("run 200");
			Assert.Equal(-220, Y(StripManager.@delegate.rankAlert));
			// The tap expands the strip. The toggle is clicked 28 frames in, while that tween
			// still runs, and the strip still ends at 0, so the click was ignored.
			Game.Do("click 512 164", "run 28");
			// The button's position is read live, so the click lands on it wherever the layout
			// placed it.
			Vector3 toggle = GameObject.Find("btn_StripToggle").transform.position;
			Game.Do("click " + toggle.x + " " + toggle.y, "run 20");
			Assert.Equal(0, Y(StripManager.@delegate.rankAlert));
			// Once the tween has ended, a tap at the centre collapses the strip back to −220.
			Game.Do("run 20", "click 512 384", "run 70");
			Assert.Equal(-220, Y(StripManager.@delegate.rankAlert));
		}

		[Fact]
		public void On_the_main_screen_a_tap_expands_the_collapsed_strip_keeping_the_first_slot_hidden()
		{
			MainScreen();
			Game.Do("click 512 164", "run 70");
			Assert.Equal(0, Y(StripManager.@delegate.rankAlert));
			// The expanded strip keeps its first reward slot scaled to zero.
			Assert.Equal(Vector3.zero, StripManager.@delegate.rewardIcon[0].transform.localScale);
		}

		[Fact]
		public void Main_screen_shows_totals_buys_upgrades_and_coins_and_saves_the_toggle()
		{
			// Here 2500 m gives "2.50 Kms". The tap at (762, 474) buys the magnet upgrade for 50
			// coins, leaving 60 − 50 = 10 coins, setting the duration to 8 and showing 75 as the
			// next price.
			MainScreen(("startingDistance", 2500), ("totalDistance", 2500), ("totalCoinsCollected", 60), ("totalCarsDestroyed", 7));
			Assert.Equal(-220, Y(StripManager.@delegate.rankAlert));
			Assert.Contains("\"2.50 Kms\"", Line("TotalDistanceLabel"));
			Assert.Contains("\"60\"", Line("TotalCoinsLabel"));
			Game.Do("click 762 474");
			Assert.Equal(10, PlayerPrefs.GetInt("totalCoinsCollected"));
			Assert.Equal(8, PlayerPrefs.GetInt("magnetPowerDuration"));
			Assert.Contains("\"75\"", Line("UpgradePrice3"));
			Assert.Contains("\"10\"", Line("TotalCoinsLabel"));
			// The coin-pack button at (942, 664) first shows a wait text. Two frames later the
			// unpaid answer gives the failure heading, and the coins stay unchanged.
			Game.Do("click 942 664");
			Assert.Contains("Please wait...", Line("WaitAlertText"));
			Game.Do("run 2");
			Assert.Contains("Purchase Unsuccessfull.", Line("AlertHeading"));
			Game.Do("run 60", "click 512 284", "run 1");
			// After the tap at (512, 284), Line returns null, meaning the alert has left the
			// screen.
			Assert.Null(Line("AlertHeading"));
			Assert.Equal(10, PlayerPrefs.GetInt("totalCoinsCollected"));
			// The button at (82, 664) saves tilt_or_touch as 1 and swaps its art to btn_touch.
			Game.Do("click 82 664");
			Assert.Equal(1, PlayerPrefs.GetInt("tilt_or_touch"));
			Assert.Contains("btn_touch", Line("btn_TiltTouch"));
		}

		[Fact]
		public void Upgrade_prices_step_and_the_maxed_button_moves_away()
		{
			// Upgrade 1 costs 50, then 75, then 110, so three buys leave 2000 − 235 = 1765. After
			// the last level the button is parked at (−1000, −1000).
			MainScreen(("totalCoinsCollected", 2000));
			Game.Do("click 762 614");
			Assert.Contains("\"75\"", Line("UpgradePrice1"));
			Game.Do("click 762 614");
			Assert.Contains("\"110\"", Line("UpgradePrice1"));
			Game.Do("click 762 614");
			Assert.Equal(2000 - 50 - 75 - 110, PlayerPrefs.GetInt("totalCoinsCollected"));
			Assert.Equal(5, PlayerPrefs.GetInt("defaultWeapon"));
			Assert.Contains("\"Starting weapon: 4\"", Line("UpgradeDescription1"));
			Assert.Equal(new Vector3(-1000, -1000, 0), GameObject.Find("btn_Upgrade1").transform.position);
		}

		[Fact]
		public void Not_enough_coins_opens_the_buy_prompt_and_a_paid_answer_adds_coins()
		{
			// A balance of 40 cannot pay the price of 50, so the tap opens the buy prompt
			// (alertStatus 14) and takes no coins.
			MainScreen(("totalCoinsCollected", 40));
			Game.Do("click 762 614", "run 1");
			Assert.Equal(14, Monitor.alertStatus);
			Assert.Contains("Not Enough Coins.", Line("ConfirmAlertHeading"));
			Assert.Equal(40, PlayerPrefs.GetInt("totalCoinsCollected"));
			NativeServices.answerPaid = true;
			// With a paid answer, the prompt's buy button at (412, 284) adds 1000 coins: 40 →
			// 1040. Both the pref and the label show it.
			Game.Do("run 60", "click 412 284", "run 2");
			Assert.Contains("Purchase Successfull.", Line("AlertHeading"));
			Assert.Equal(1040, PlayerPrefs.GetInt("totalCoinsCollected"));
			Assert.Contains("\"1040\"", Line("TotalCoinsLabel"));
		}

		[Fact]
		public void Banners_drop_in_and_slide_out_one_at_a_time()
		{
			// Two pop-ups and one serial alert are queued. The pop-up banner shows one message at
			// a time.
			MainScreen();
			AkPopUpManager.messages.push("Hello");
			AkPopUpManager.messages.push("World");
			AkSerialAlertManager.messages.push("Serial");
			Game.Do("run 60");
			// After 60 frames "Hello" and "Serial" are in place at y 694 and 624.
			Assert.Contains("\"Hello\" (232, 694,", Line("PopUpText"));
			Assert.Contains("\"Serial\" (232, 624,", Line("SerialAlertText"));
			// 170 frames later "World" has replaced "Hello", and the serial banner, having no next
			// message, sits up at y 798.
			Game.Do("run 170");
			Assert.Contains("\"World\" (232, 694,", Line("PopUpText"));
			Assert.Contains("(212, 798,", Line("SerialAlertBanner"));
			// After 120 more frames the pop-up banner is also at y 798, and popUpFlag is 0 with
			// its queue empty.
			Game.Do("run 120");
			Assert.Contains("(212, 798,", Line("PopUpBanner"));
			Assert.Equal(0, AkPopUpManager.popUpFlag);
		}

		[Fact]
		public void Layouts_scale_to_another_screen()
		{
			// The screen is resized after Start, and MainScreen is loaded again so that its layout
			// is built at 2048×1536. That is twice 1024×768, so the rects double, for example
			// btn_Upgrade1 at (1384, 1168).
			Game.Start("MainScreen");
			Screen.width = 2048;
			Screen.height = 1536;
			Engine.LoadScene("MainScreen");
			Game.Do("run 3");
			Assert.Contains("(1384, 1168, 280, 120)", Line("btn_Upgrade1"));
			Assert.Contains("(124, 588, 1800, 80)", Line("HeadingLabel"));
			// Here (1524, 1228) is the 1024×768 upgrade tap at (762, 614) doubled. With no coins
			// it opens the prompt, which shows that clicks follow the scaled layout.
			Game.Do("click 1524 1228");
			Assert.Equal(14, Monitor.alertStatus);
			Screen.width = 960;
			Screen.height = 640;
			Engine.LoadScene("Menu");
			Game.Do("run 1");
			Assert.Contains("(360, 340, 240, 80)", Line("btn_MenuPlay"));
		}

		[Theory]
		[InlineData(UiScaleMode.MatchWidth, 0, 366.67f, 800, -366.67f, 2, -213.33f)]
		[InlineData(UiScaleMode.MatchHeight, 0, 400, 833.33f, -400, 1.3333f, 13.33f)]
		public void Scaler_matches_one_side_and_keeps_the_edges(UiScaleMode mode, float ax, float ay, float bx, float by, float scale, float cy)
		{
			// The screen is 2048×1024 against a 1024×768 reference. MatchWidth scales by 2048 /
			// 1024 = 2 and MatchHeight by 1024 / 768 ≈ 1.3333, as the scale column expects.
			Game.Start("MainScreen");
			Screen.width = 2048;
			Screen.height = 1024;
			GameObject canvas = Player.Scenes.Canvas("Canvas").gameObject;
			RectTransform a = Player.Scenes.UI("A", canvas.transform, 0, 300, 200, 100), b = Player.Scenes.UI("B", canvas.transform, 400, -300, 100, 100);
			// Just above the centre: the shift takes it below, and it moves once.
			RectTransform c = Player.Scenes.UI("C", canvas.transform, 0, 10, 10, 10);
			// The canvas is inactive while the scaler is added and configured. The asserts just
			// after reactivation expect the layout to be rescaled already.
			canvas.SetActive(false);
			Player.Scenes.Add<AkCanvasScaler>(canvas, s => { s.UI_SCALE_MODE = mode; s.referenceResolution = new Vector2(1024, 768); });
			canvas.SetActive(true);
			Assert.Equal(new Vector2(ax, ay), a.anchoredPosition, (u, v) => Vector2.Distance(u, v) < 0.01f);
			Assert.Equal(new Vector2(bx, by), b.anchoredPosition, (u, v) => Vector2.Distance(u, v) < 0.01f);
			Assert.Equal(scale, b.localScale.y, 3);
			Assert.Equal(cy, c.anchoredPosition.y, 2);
		}
	}
}
