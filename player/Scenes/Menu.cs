// The Menu scene (Menu_My, MainMenu, AdjustGUI, the menu buttons and the language page) and the
// Options scene (Options, the four btn_Options toggles and btn_OptionsBack).
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		/// <summary>Menu is laid out on AdjustGUI's 480x320 base; AdjustGUI scales it to the screen.</summary>
		[Scene("Menu")]
		static void Menu()
		{
			Persistent();
			Bridge();
			List<GUITexture> all = new List<GUITexture>();
			System.Func<GUITexture, GUITexture> keep = g => { all.Add(g); return g; };
			GameObject menu = Obj("Menu");
			menu.AddComponent<AudioSource>();
			menu.AddComponent<MainMenu>();
			Add<Menu_My>(menu, m =>
			{
				m.closeSound = Clip("frameSlide");
				m.frameLeft = keep(GuiTex("frameLeft", "frameLeft", 0, 0, 240, 320, 10));
				m.frameRight = keep(GuiTex("frameRight", "frameRight", 240, 0, 240, 320, 10));
			});
			GUITexture play = keep(GuiTex("btn_MenuPlay", "play", 180, 170, 120, 40));
			Add<ZoomingGUINew>(play.gameObject, z => z.serial = 1);
			play.gameObject.AddComponent<btn_MenuPlay>();
			GUITexture options = keep(GuiTex("btn_MenuOptions", "options", 180, 120, 120, 40));
			Add<ZoomingGUINew>(options.gameObject, z => z.serial = 2);
			options.gameObject.AddComponent<btn_MenuOptions>();
			GUITexture high = keep(GuiTex("btn_MenuHighscore", "highscore", 180, 70, 120, 40));
			Add<StaticGUI>(high.gameObject, s => s.serial = 3);
			high.gameObject.AddComponent<btn_MenuHighscore>();
			high.gameObject.AddComponent<ButtonPress>();
			keep(GuiTex("GameCenterButton", "gameCenter", 420, 15, 45, 45)).gameObject.AddComponent<GameCenterButton>();

			// The language page: a panel over the menu, its title, eight flags with their borders, Back.
			Transform page = Obj("LanguagePage").transform;
			keep(GuiTex("languagePanel", "languagePanel", 0, 0, 480, 320, 3, page));
			Add<StaticGUI>(keep(GuiTex("languageTitle", "languageTitle", 165, 260, 150, 40, 4, page)).gameObject, s => s.serial = 0);
			for (int i = 0; i < languages.Length; i++)
			{
				float x = 60 + i % 4 * 105, y = i < 4 ? 170 : 90;
				GUITexture border = keep(GuiTex("flagBorder_" + languages[i], "flagBorder", x - 15, y - 5, 90, 60, 3.5f, page));
				int n = i;
				Add<LanguageSetter>(keep(GuiTex("LanguageSetter_" + languages[i], "flag_" + languages[i], x, y, 60, 50, 4, page)).gameObject, l => { l.btnNumber = n; l.border = border; });
			}
			GUITexture back = keep(GuiTex("btn_MenuBack", "back", 195, 15, 90, 40, 4, page));
			Add<btn_MenuBack>(back.gameObject, b => b.languagePage = page);
			Add<ZoomingGUIButtons>(back.gameObject, z => z.glowTexture = Tex("back_glow"));

			GUITexture lang = keep(GuiTex("btn_MenuLanguage", "language", 15, 15, 45, 45));
			Add<btn_MenuLanguage>(lang.gameObject, b => b.languagePage = page);
			Add<SelectingGUIButtons>(lang.gameObject, s => s.glowTexture = Tex("language_glow"));
			Add<AdjustGUI>(Obj("AdjustGUI"), a =>
			{
				a.TextureArray = all.ToArray();
				a.TextArray1 = new GUIText[0];
				a.TextArray2 = new GUIText[0];
			});
		}

		/// <summary>Options, laid out in pixels on the 1024x768 screen; each toggle shows the art of its two values.</summary>
		[Scene("Options")]
		static void Options()
		{
			Persistent();
			Bridge();
			GameObject options = Obj("Options");
			options.AddComponent<AudioSource>();
			Add<Options>(options, o =>
			{
				o.closeSound = Clip("frameSlide");
				o.frameLeft = GuiTex("frameLeft", "frameLeft", 0, 0, 512, 768, 10);
				o.frameRight = GuiTex("frameRight", "frameRight", 512, 0, 512, 768, 10);
			});
			// Language table entries: tilt 4 / touch 7, manual 6 / auto 5, on 24 / off 25.
			int[,] serials = { { 4, 7 }, { 6, 5 }, { 24, 25 }, { 24, 25 } };
			for (int i = 0; i < 4; i++)
			{
				int n = i;
				Add<btn_Options>(GuiTex("option" + (i + 1), null, 384, 560 - 120 * i, 256, 96).gameObject, b =>
				{
					b.btnNumber = n + 1;
					b.serial1 = serials[n, 0];
					b.serial2 = serials[n, 1];
				});
			}
			GuiTex("btn_OptionsBack", "back", 32, 36, 192, 96).gameObject.AddComponent<btn_OptionsBack>();
		}
	}
}
