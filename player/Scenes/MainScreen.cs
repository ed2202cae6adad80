// The MainScreen scene: the totals header and the collapsed goal strip, four upgrade buttons paid
// with coins, play, buy-coins, the tilt/touch toggle, Monitor's alerts and the two banners.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static partial class Scenes
	{
		[Scene("MainScreen")]
		static void MainScreen()
		{
			// This scene adds no Persistent objects, so AudioManager gets an object of its own
			// here.
			Bridge();
			Add<AudioManager>(Obj("AudioManager"), a => { a.button = Clip("button"); a.tick = Clip("tick"); });

			RectTransform main = Canvas("MainCanvas");
			StripPanel(main);
			// The canvas reuses the game-over strip and labels, with this run's row at y 290
			// instead of the 200 the game-over canvas uses.
			GameOverLabels(main, 290);
			Btn<ButtonResponder>("btn_Play", main, "btn_play", 430, -100, 140, 80, b => b.buttonNumber = 1);
			Btn<ButtonResponder>("btn_BuyCoins", main, "btn_buyCoins", 430, 280, 140, 50, b => b.buttonNumber = 10);
			Btn<ButtonToggle>("btn_TiltTouch", main, "btn_tilt", -430, 280, 120, 50, t => { t.buttonNumber = 1; t.heldTexture = Tex("btn_touch"); });
			string[] weapons = { "Starting weapon: 1", "Starting weapon: 2", "Starting weapon: 3", "Starting weapon: 4" };
			// Four weapon descriptions give three upgrade levels; each Lasts list has six entries,
			// giving five.
			Upgrade(main, 1, "Weapon", 230, weapons);
			Upgrade(main, 2, "Weapon time", 160, Lasts("Weapon"));
			Upgrade(main, 3, "Magnet time", 90, Lasts("Magnet"));
			Upgrade(main, 4, "Doubler time", 20, Lasts("Coin doubler"));
			// The three canvases here each use a different scale mode: width for the main screen,
			// height for the alerts and stretch for the banners.
			Scaler(main, UiScaleMode.MatchWidth);

			RectTransform alerts = Canvas("AlertCanvas");
			GameObject monitor = Obj("Monitor");
			Add<Monitor>(monitor, m =>
			{
				// These references are set inside init, so Monitor has them before its Awake runs.
				m.blackBg = UIImage("AlertBlackBg", alerts, 0, 0, 1024, 768).transform;
				m.waitAlert = UI("WaitAlert", alerts, 0, 0, 400, 160);
				UIText("WaitAlertText", m.waitAlert, "Please wait...", 0, 0);
				m.alert = AlertBox("Alert", alerts);
				// Close on the plain alert and cancel on the confirm alert share button number
				// 1003, while buy is 1004.
				Btn<ButtonResponder>("btn_AlertClose", m.alert, "btn_ok", 0, -100, 160, 60, b => b.buttonNumber = 1003);
				m.confirmAlert = AlertBox("ConfirmAlert", alerts);
				Btn<ButtonResponder>("btn_ConfirmBuy", m.confirmAlert, "btn_buy", -100, -100, 160, 60, b => b.buttonNumber = 1004);
				Btn<ButtonResponder>("btn_ConfirmCancel", m.confirmAlert, "btn_cancel", 100, -100, 160, 60, b => b.buttonNumber = 1003);
			});
			Scaler(alerts, UiScaleMode.MatchHeight);

			RectTransform banners = Canvas("BannerCanvas");
			Image popUp = UIImage("PopUpBanner", banners, 0, 330, 600, 60);
			Add<AkPopUpManager>(popUp.gameObject, p => p.messageText = UIText("PopUpText", popUp.transform, "", 0, 0, 560, 40).transform);
			Image serial = UIImage("SerialAlertBanner", banners, 0, 260, 600, 60);
			Add<AkSerialAlertManager>(serial.gameObject, s => s.messageText = UIText("SerialAlertText", serial.transform, "", 0, 0, 560, 40));
			Scaler(banners, UiScaleMode.Stretch);
		}

		static void Scaler(RectTransform canvas, UiScaleMode mode)
		{
			Add<AkCanvasScaler>(canvas.gameObject, s => { s.UI_SCALE_MODE = mode; s.referenceResolution = new Vector2(1024, 768); });
		}

		static string[] Lasts(string power)
		{
			// For example, Lasts("Magnet") gives "Magnet power lasts 5 s" through "Magnet power
			// lasts 25 s", six strings in all.
			return System.Array.ConvertAll(new[] { 5, 8, 12, 15, 20, 25 }, s => power + " power lasts " + s + " s");
		}

		/// <summary>An upgrade row: description, bar, and the buy button with its price and pop-up labels; one level per description after the first.</summary>
		static void Upgrade(Transform canvas, int number, string name, float y, string[] descriptions)
		{
			Text description = UIText("UpgradeDescription" + number, canvas, "", -250, y, 400, 40);
			// The bar starts at width 0, to be sized later by its buy button.
			RectTransform bar = UIRaw("UpgradeBar" + number, canvas, "upgrade_bar", 20, y, 0, 20).rectTransform;
			RawImage button = UIRaw("btn_Upgrade" + number, canvas, "btn_upgrade", 250, y, 140, 60);
			Add<ButtonResponderBuyButton>(button.gameObject, b =>
			{
				b.buttonNumber = number;
				// The first description is level zero, so the number of levels is one less than
				// the count, for example 6 descriptions give 5.
				b.upgradeLength = descriptions.Length - 1;
				b.descriptions = descriptions;
				b.descriptionLabel = description;
				b.upgradeBar = bar;
				b.priceLabel = UIText("UpgradePrice" + number, button.transform, "", 0, 0, 120, 40);
				b.popUpLabel = UIText("UpgradePopUp" + number, button.transform, name + " upgraded!", 0, 50, 200, 30);
			});
		}

		/// <summary>A Monitor alert: its box with heading (AkTextUpdater 21) and message (22).</summary>
		static RectTransform AlertBox(string name, Transform canvas)
		{
			RectTransform box = UI(name, canvas, 0, 0, 500, 300);
			UIRaw(name + "Box", box, "alert_box", 0, 0, 500, 300);
			// The heading and the message get AkTextUpdater numbers 21 and 22, the same in every
			// box this builds.
			Add<AkTextUpdater>(UIText(name + "Heading", box, "", 0, 100, 400, 40).gameObject, t => t.number = 21);
			Add<AkTextUpdater>(UIText(name + "Message", box, "", 0, 20, 400, 80).gameObject, t => t.number = 22);
			return box;
		}
	}
}
