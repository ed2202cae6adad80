// Jobs 1 (Menu), 2 (Language), 3 (Options) and 19 (Services), and the rules they rest on.
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		// Menu (1024x768 from AdjustGUI's 480x320): Play, Options, Highscore, Language; the page's French flag and Back.
		const string Play = "click 512 456", OptionsButton = "click 512 336", Highscore = "click 512 216", LanguageButton = "click 80 90", French = "click 416 468", Back = "click 512 84";
		// Options: option1 and option3 toggles, Back.
		const string Option1 = "click 512 608", Option3 = "click 512 368", OptionsBack = "click 128 84";

		/// <summary>
		/// Static fields keep their values between tests in the same process, so the navigation
		/// counters and music flags are zeroed before each load; otherwise one test's menu or music
		/// state would carry into the next.
		/// </summary>
		static void Start(string scene)
		{
			Menu_My.navigate = Menu_My.navigateBackUp = 0;
			Options.navigate = Options.navigateBackUp = 0;
			MusicPlayingScipt.currentMusicFlag = MusicPlayingScipt.targetMusicFlag = null;
			Game.Start(scene);
			// Lets 40 frames pass so the menu has finished settling before the first scripted
			// click is sent.
			Game.Do("run 40");
		}

		static bool MusicPlaying() { return GameObject.Find("MusicPlayer").GetComponent<AudioSource>().isPlaying; }

		[Fact]
		public void Menu_writes_defaults_slides_frames_and_navigates()
		{
			Start("Menu");
			// A first launch writes 1 to option1 through option4. The language check passes -1 as
			// the default, so a missing mylanguage key would fail instead of reading as 0.
			for (int i = 1; i <= 4; i++) Assert.Equal(1, PlayerPrefs.GetInt("option" + i));
			Assert.Equal(0, PlayerPrefs.GetInt("mylanguage", -1));
			string screen = Game.ScreenText();
			// A left edge of -1024 puts frameLeft one full screen width to the left of the
			// 1024-wide view.
			Assert.Contains("frameLeft GUITexture frameLeft (-1024, 0, 512, 768)", screen);
			Assert.Contains("btn_MenuPlay GUITexture Play_en (384, 408, 256, 96)", screen);
			Assert.Contains("btn_MenuHighscore GUITexture Highscore_en", screen);
			// With nothing submitted yet, opening Highscore is expected to log the
			// empty-leaderboard line.
			Game.Do(Highscore, "run 1");
			Assert.True(Game.Logged("services: leaderboards (no scores)"));
			Game.Do(Play, "run 30");
			Assert.True(Game.Logged("VehicleSelection"));
		}

		[Fact]
		public void Language_page_picks_language_and_back_reverts_to_saved()
		{
			Start("Menu");
			Game.Do(LanguageButton, "run 1");
			Assert.Contains("LanguageSetter_fr GUITexture flag_fr", Game.ScreenText());
			// Choosing French writes mylanguage 1 and reloads the menu. That makes two "load Menu"
			// log lines: the one from Start plus the reload.
			Game.Do(French, "run 60");
			Assert.Equal(1, PlayerPrefs.GetInt("mylanguage"));
			Assert.Equal(2, Game.log.FindAll(l => l.EndsWith("load Menu")).Count);
			Assert.Contains("btn_MenuPlay GUITexture Play_fr", Game.ScreenText());
			// Backing out of the language page with the saved language unchanged leaves both
			// language fields at 1. The load count, still 2 after 30 more frames, shows no further
			// reload happens.
			Game.Do(LanguageButton, Back, "run 1");
			Assert.Equal(1, Language.currentLanguage);
			Assert.Equal(1, Language.targetLanguage);
			Assert.DoesNotContain("languagePanel", Game.ScreenText());
			Game.Do("run 30");
			Assert.Equal(2, Game.log.FindAll(l => l.EndsWith("load Menu")).Count);
		}

		[Fact]
		public void Options_toggle_art_and_music_then_back_to_menu()
		{
			Start("Menu");
			Game.Do(OptionsButton, "run 60");
			Assert.True(Game.Logged("load Options"));
			Assert.Contains("option3 GUITexture On_en", Game.ScreenText());
			Assert.True(MusicPlaying());
			Game.Do(Option3, "run 1");
			// Option values alternate between 1 and 2. For option3, 2 shows Off and stops the
			// MusicPlayer source, and 1 turns it back on.
			Assert.Equal(2, PlayerPrefs.GetInt("option3"));
			Assert.Contains("option3 GUITexture Off_en", Game.ScreenText());
			Assert.False(MusicPlaying());
			Game.Do(Option3, "run 1");
			Assert.Equal(1, PlayerPrefs.GetInt("option3"));
			Assert.Contains("option3 GUITexture On_en", Game.ScreenText());
			Assert.True(MusicPlaying());
			Game.Do(OptionsBack, "run 30");
			Assert.Equal("Menu", Application.loadedLevelName);
		}

		[Fact]
		public void Services_show_scores_achievements_and_interstitial()
		{
			Start("Menu");
			Assert.True(Game.Logged("services: interstitial ad"));
			// After 1200 and then 800 are submitted to board 2, the leaderboard line is expected
			// to report 1200.
			JCBridge.SubmitScore(2, 1200);
			Game.Do("run 1");
			JCBridge.SubmitScore(2, 800);
			JCBridge.LaunchAchievements();
			Game.Do("run 1", Highscore, "run 1");
			Assert.True(Game.Logged("services: achievements"));
			Assert.True(Game.Logged("services: leaderboards board 2: 1200"));
		}

		[Fact]
		public void First_launch_defaults_are_written_once()
		{
			Start("Menu");
			// Reloading after changing option2 and the language string shows the first-launch
			// defaults are not rewritten. option2 stays 2, and the "fr" string is not read again,
			// so mylanguage stays 0.
			PlayerPrefs.SetInt("option2", 2);
			PlayerPrefs.SetString("language", "fr");
			Engine.LoadScene("Menu");
			Assert.Equal(2, PlayerPrefs.GetInt("option2"));
			Assert.Equal(0, PlayerPrefs.GetInt("mylanguage"));
		}

		[Fact]
		public void Each_language_prefix_maps_to_its_index()
		{
			Start("Menu");
			string[] codes = { "en_US", "fr_FR", "de_DE", "it_IT", "es_ES", "zh_CN", "ja_JP", "ar_SA", "pt_BR" };
			for (int i = 0; i < codes.Length; i++)
			{
				// Clearing all prefs makes each reload a first launch, so the language string is
				// read again.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetString("language", codes[i]);
				Engine.LoadScene("Menu");
				// Each of the first eight codes maps to its position, for example de_DE at i=2
				// gives 2. The ninth, pt_BR at i=8, leaves mylanguage unset, so the -1 default
				// comes back.
				Assert.Equal(i < 8 ? i : -1, PlayerPrefs.GetInt("mylanguage", -1));
			}
		}

		[Fact]
		public void Option_toggle_leaves_an_unset_option_alone()
		{
			// Starting Options directly skips the menu's default writing, so option1 has no key
			// and shows Touch.
			Start("Options");
			Assert.Contains("option1 GUITexture Touch_en", Game.ScreenText());
			Game.Do(Option1, "run 1");
			Assert.False(PlayerPrefs.HasKey("option1"));
			Assert.Contains("option1 GUITexture Touch_en", Game.ScreenText());
		}

		[Fact]
		public void Billing_answers_unpaid_unless_the_test_sets_paid()
		{
			Start("Menu");
			JCBridge.inAppRequest = 3;
			Game.Do("run 1");
			// With no paid answer set, a request of 3 is answered with -1; once answerPaid is
			// true, the same request is echoed back as 3.
			Assert.Equal(-1, JCBridge.inAppResponse);
			NativeServices.answerPaid = true;
			JCBridge.inAppRequest = 3;
			Game.Do("run 1");
			Assert.Equal(3, JCBridge.inAppResponse);
		}
	}
}
