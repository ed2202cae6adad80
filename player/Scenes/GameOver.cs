// The game-over canvas (StripManager, GameOverScript and their labels), shared by the GamePlay
// scenes and MainScreen.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static partial class Scenes
	{
		/// <summary>Builds the game-over canvas; the caller decides when it shows.</summary>
		public static RectTransform GameOverCanvas()
		{
			RectTransform canvas = Canvas("GameOverCanvas");
			StripPanel(canvas);
			GameOverLabels(canvas, 200);
			Btn<ButtonResponder>("btn_Replay", canvas, "btn_replay", -150, 100, 200, 70, b => b.buttonNumber = 1);
			Btn<ButtonResponder>("btn_MainScreen", canvas, "btn_main", 150, 100, 200, 70, b => b.buttonNumber = 2);
			Add<AkCanvasScaler>(canvas.gameObject, s => { s.UI_SCALE_MODE = UiScaleMode.MatchWidth; s.referenceResolution = new Vector2(1024, 768); });
			return canvas;
		}

		/// <summary>A uGUI button: a RawImage with a ButtonListener kind on it.</summary>
		static T Btn<T>(string name, Transform parent, string texture, float x, float y, float w, float h, Action<T> init) where T : Component
		{
			return Add(UIRaw(name, parent, texture, x, y, w, h).gameObject, init);
		}

		static Image UIImage(string name, Transform parent, float x, float y, float w, float h)
		{
			return UI(name, parent, x, y, w, h).gameObject.AddComponent<Image>();
		}

		/// <summary>StripManager's rank panel (fifteen goals 1 km apart, the rewards of goals 1..14), its strip toggle (1001) and the unlock alert (1002),
		/// under one reference-sized container that the canvas scaler scales, as StripManager sets their local values in reference units.</summary>
		static StripManager StripPanel(Transform canvas)
		{
			RectTransform container = UI("StripContainer", canvas, 0, 0, 1024, 768);
			Image blackBg = UIImage("RankAlertBlackBg", container, 0, 0, 1024, 768);
			blackBg.color = new Color(0, 0, 0, 1);
			RectTransform panel = UI("RankAlert", container, 0, 0, 1000, 390);
			StripManager strip = Add<StripManager>(panel.gameObject);
			strip.rankAlert = panel;
			strip.rankAlertBlackBg = blackBg.rectTransform;
			strip.unlockingDistances = new int[15];
			strip.rewardNames = new string[14];
			strip.rewardTextures = new Texture[14];
			for (int i = 0; i < 15; i++) strip.unlockingDistances[i] = i * 1000;
			for (int goal = 1; goal < 15; goal++)
			{
				string reward = goal == 5 ? "Theme 2" : goal == 10 ? "Theme 3" : "Power " + (goal - (goal > 10 ? 2 : goal > 5 ? 1 : 0));
				strip.rewardNames[goal - 1] = reward;
				strip.rewardTextures[goal - 1] = Tex("reward " + reward);
			}
			strip.headingLabel = UIText("HeadingLabel", panel, "", 0, 150, 900, 40);
			UIRaw("StripBase", panel, "strip_base", 0, 0, 900, 20);
			strip.progressStrip = UIImage("ProgressStrip", panel, 0, 0, 0, 20);
			strip.playerLine = UIImage("PlayerLine", panel, -450, 0, 4, 60);
			strip.playerIcon = UIRaw("PlayerIcon", panel, "player_icon", 0, 90, 60, 60);
			strip.playerKmsLabel = UIText("PlayerKmsLabel", panel, "", 0, 130, 160, 30);
			strip.kmsLabel = new Text[5];
			strip.rewardIcon = new RawImage[5];
			strip.rewardLabel = new Text[5];
			for (int i = 0; i < 5; i++)
			{
				strip.kmsLabel[i] = UIText("KmsLabel" + i, panel, "", -450 + 225 * i, -40, 100, 30);
				strip.rewardIcon[i] = UIRaw("RewardIcon" + i, panel, "reward_icon", -450 + 225 * i, -90, 60, 60);
				strip.rewardLabel[i] = UIText("RewardLabel" + i, panel, "", -450 + 225 * i, -140, 120, 30);
			}
			Btn<ButtonResponder>("btn_StripToggle", panel, "btn_strip", 0, 0, 900, 60, b => b.buttonNumber = 1001);
			strip.alertBlackBg = UIImage("UnlockAlertBlackBg", container, 0, 0, 1024, 768).transform;
			RectTransform alert = UI("UnlockAlert", container, 0, 0, 500, 360);
			UIRaw("UnlockAlertBox", alert, "unlock_alert", 0, 0, 500, 360);
			strip.alert = alert;
			strip.alertHeading = UIText("UnlockAlertHeading", alert, "", 0, 120, 400, 40);
			strip.alertIcon = UIRaw("UnlockAlertIcon", alert, null, 0, 20, 120, 120);
			Btn<ButtonResponder>("btn_UnlockAlertOk", alert, "btn_ok", 0, -140, 160, 60, b => b.buttonNumber = 1002);
			return strip;
		}

		/// <summary>GameOverScript with the totals in a header row and this run's counts in a row at y.</summary>
		static GameOverScript GameOverLabels(Transform canvas, float y)
		{
			RectTransform labels = UI("GameOverLabels", canvas, 0, 0, 1024, 768);
			return Add<GameOverScript>(labels.gameObject, g =>
			{
				g.distanceLabel = UIText("TotalDistanceLabel", labels, "", -300, 340);
				g.coinsCollectedLabel = UIText("TotalCoinsLabel", labels, "", 0, 340);
				g.carsDestroyedLabel = UIText("TotalCarsDestroyedLabel", labels, "", 300, 340);
				g.currDistanceLabel = UIText("RunDistanceLabel", labels, "", -300, y);
				g.currCoinsCollectedLabel = UIText("RunCoinsLabel", labels, "", 0, y);
				g.currCarsDestroyedLabel = UIText("RunCarsDestroyedLabel", labels, "", 300, y);
			});
		}
	}
}
