// Samples, text to speech, sign-in, press effects and the AKLabel/AKButton helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SamplesTests
	{
		[Fact]
		public void Samples_cubes_ping_pong_and_the_link_only_names_its_url()
		{
			Game.Start("Samples");
			Transform move = GameObject.Find("MoveCube").transform, turn = GameObject.Find("RotateCube").transform;
			List<float> xs = new List<float>(), angles = new List<float>();
			// Samples 300 frames, recording MoveCube's x and the tilt of RotateCube's up vector.
			for (int i = 0; i < 300; i++)
			{
				Game.Do("run 1");
				xs.Add(move.position.x);
				Vector3 up = turn.rotation * Vector3.up;
				// Atan2(z, y) of the rotated up vector gives its angle about the x axis: 0 at rest
				// and 90 after a quarter turn toward +z.
				angles.Add(Mathf.Atan2(up.z, up.y) * Mathf.Rad2Deg);
			}
			// far is the first frame where x is about 0. back is the first frame from far onward
			// where x is about -2. Any later x above -1 shows the cube heading out again.
			int far = xs.FindIndex(x => Mathf.Abs(x) < 1e-4f), back = xs.FindIndex(far, x => Mathf.Abs(x + 2) < 1e-4f);
			Assert.True(far > 0 && back > far && xs.Skip(back).Any(x => x > -1), "MoveCube goes out by 2 and back, and again");
			int turned = angles.FindIndex(a => Mathf.Abs(a - 90) < 0.01f);
			Assert.True(turned > 0 && angles.Skip(turned).Any(a => Mathf.Abs(a) < 0.01f), "RotateCube turns a quarter and back");
			string screen = Game.ScreenText();
			Assert.Contains("iTween works with C#, JavaScript and Boo", screen);
			Assert.Contains("GUI.Button \"http://itween.pixelplacement.com\" (592, 38, 236, 22)", screen);
			// Clicks count y from the bottom while the GUI rect counts from the top. The button's
			// centre y is 38 + 22/2 = 49, so it is clicked at 768 - 49 = 719, with x 700 inside
			// 592 to 828.
			Game.Do("click 700 719");
			Assert.True(Game.Logged("OpenURL http://itween.pixelplacement.com"));
		}

		[Fact]
		public void TextToSpeech_fetches_its_url_with_spaces_as_percent_20_through_the_proxy()
		{
			// Port 0 lets the operating system pick a free port, which is then read back for the
			// proxy address.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// Read by HttpClient when WWW makes its first request: this test's is the first in the process.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			Task<string> request = Task.Run(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream());
					string first = reader.ReadLine();
					// Reads the header lines up to the blank line before answering, then sends an
					// empty 200 reply and closes the connection.
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
					client.GetStream().Write(answer, 0, answer.Length);
					return first;
				}
			});
			// The double space and the tab each collapse to a single %20 in the query, giving
			// good%20morning%20world.
			GoogleTextToSpeech.words = "good  morning\tworld";
			Game.Start("TextToSpeech");
			Game.Do("run 1");
			Assert.True(request.Wait(10000), "no request reached the proxy");
			listener.Stop();
			// Through a proxy the request line carries the absolute URL, so the whole address can
			// be compared.
			Assert.Equal("GET http://translate.google.com/translate_tts?tl=en&q=good%20morning%20world HTTP/1.1", request.Result);
		}

		[Fact]
		public void Connect_reaches_the_sign_in_stand_in_which_answers_PlayerConnectd()
		{
			Game.Start("Samples");
			Game.Do("run 1", "click 110 663");
			Assert.True(Game.Logged("Player Connected Event received"));
		}

		static GUITexture Gui(string name) { return GameObject.Find(name).GetComponent<GUITexture>(); }

		/// <summary>
		/// Invariant formatting keeps a decimal point, such as "512.5", under cultures that write a
		/// comma; the press command depends on that.
		/// </summary>
		static string At(Rect r) { return FormattableString.Invariant($"{r.center.x} {r.center.y}"); }

		static void StartScene(string scene)
		{
			Menu_My.navigate = Menu_My.navigateBackUp = Options.navigate = Options.navigateBackUp = 0;
			Game.Start(scene);
			// Runs 120 frames so the scene has finished settling before presses are sent.
			Game.Do("run 120");
		}

		/// <summary>Presses the button at its centre: it loses 5.5% each way and stays centred on its rest rect.</summary>
		static Rect PressShrinks(string name)
		{
			GUITexture g = Gui(name);
			Rect rest = g.pixelInset, r;
			Game.Do("press " + At(rest));
			r = g.pixelInset;
			// A 256x96 rest rect, for example, should become 241.92x90.72, compared to 3 decimal
			// places.
			Assert.Equal(rest.width * 0.945f, r.width, 3);
			Assert.Equal(rest.height * 0.945f, r.height, 3);
			Assert.Equal(rest.center.x, r.center.x, 3);
			Assert.Equal(rest.center.y, r.center.y, 3);
			return rest;
		}

		[Fact]
		public void Menu_buttons_shrink_or_glow_on_press_and_restore_on_release_or_exit()
		{
			StartScene("Menu");
			foreach (string name in new[] { "btn_MenuHighscore", "GameCenterButton" })
			{
				Rect rest = PressShrinks(name);
				Game.Do("release");
				Assert.Equal(rest, Gui(name).pixelInset);
			}
			Rect play = PressShrinks("btn_MenuPlay");
			// Dragging off to 700,700 counts as leaving the button, and the rest rect comes back
			// without a release.
			Game.Do("drag " + At(play) + " 700 700");
			Assert.Equal(play, Gui("btn_MenuPlay").pixelInset);
			GUITexture lang = Gui("btn_MenuLanguage");
			// The language button swaps to its glow texture instead of shrinking, and swaps back
			// on exit.
			Game.Do("press " + At(lang.pixelInset));
			Assert.Equal("language_glow", lang.texture.name);
			Game.Do("drag " + At(lang.pixelInset) + " 700 700");
			Assert.Equal("language", lang.texture.name);
		}

		[Fact]
		public void Language_flags_and_option_toggles_shrink_and_Back_glows_until_exit()
		{
			StartScene("Menu");
			Game.Do("click 80 90", "run 1");
			GUITexture back = Gui("btn_MenuBack");
			Rect rest = back.pixelInset;
			Game.Do("press " + At(rest));
			Assert.Equal("back_glow", back.texture.name);
			Assert.Equal(rest, back.pixelInset);
			Game.Do("drag " + At(rest) + " 700 700");
			Assert.Equal("back", back.texture.name);
			rest = PressShrinks("LanguageSetter_fr");
			Game.Do("release");
			Assert.Equal(rest, Gui("LanguageSetter_fr").pixelInset);
			// Releasing the French flag sets targetLanguage to 1.
			Assert.Equal(1, Language.targetLanguage);
			StartScene("Options");
			rest = PressShrinks("option1");
			Game.Do("drag " + At(rest) + " 700 700");
			Assert.Equal(rest, Gui("option1").pixelInset);
			rest = PressShrinks("option2");
			Game.Do("release");
			Assert.Equal(rest, Gui("option2").pixelInset);
		}

		[Fact]
		public void A_frozen_flag_makes_ZoomingGUINew_and_ZoomingGUIButtons_ignore_presses()
		{
			StartScene("Menu");
			GUITexture play = Gui("btn_MenuPlay");
			// A flag of 1 makes the component ignore the press, so the rect and texture stay at
			// rest.
			play.GetComponent<ZoomingGUINew>().flag = 1;
			Rect rest = play.pixelInset;
			Game.Do("press " + At(rest));
			Assert.Equal(rest, play.pixelInset);
			Game.Do("drag " + At(rest) + " 700 700", "click 80 90", "run 1");
			GUITexture back = Gui("btn_MenuBack");
			back.GetComponent<ZoomingGUIButtons>().flag = 1;
			Game.Do("press " + At(back.pixelInset));
			Assert.Equal("back", back.texture.name);
		}

		[Fact]
		public void AKLabel_places_its_text_and_keeps_opacity_in_0_to_255()
		{
			Game.Start("Samples");
			GameObject prefab = Player.Scenes.Prefab("label");
			prefab.AddComponent<GUIText>();
			AKLabel label = new AKLabel(prefab.transform, new Vector3(-100, 50, 3), "cash", 20);
			GUIText text = label.self.GetComponent<GUIText>();
			// A position of (-100, 50, 3) is expected to put the transform at (0.5, 0.5, 4) and
			// move the x and y into pixelOffset.
			Assert.Equal(new Vector3(0.5f, 0.5f, 4), label.self.position);
			Assert.Equal(new Vector2(-100, 50), text.pixelOffset);
			Assert.Equal(20, text.fontSize);
			Assert.Equal(255, label.opacity);
			label.setColor(new Color(1, 0, 0, 1));
			label.setOpacity(51);
			Assert.Equal(51, label.opacity);
			// An opacity of 51 out of 255 gives alpha 0.2, while the red set just before stays
			// unchanged.
			Assert.Equal(new Color(1, 0, 0, 0.2f), text.color);
		}

		[Fact]
		public void AKButton_loads_its_textures_and_centres_its_scaled_inset_on_its_position()
		{
			Game.Start("Samples");
			Resources.assets["btn/normal"] = Player.Scenes.Tex("btnNormal", 64, 32);
			Resources.assets["btn/glow"] = Player.Scenes.Tex("btnGlow", 64, 32);
			GameObject prefab = Player.Scenes.Prefab("button");
			prefab.AddComponent<GUITexture>();
			AKButton button = new AKButton(prefab.transform, "btn/normal", "btn/glow", new Vector2(100, 50));
			// The button is found as the "button(Clone)" object that the constructor instantiates
			// from the prefab.
			GUITexture g = Engine.Objects.Single(o => o.name == "button(Clone)").GetComponent<GUITexture>();
			Assert.Equal("btnNormal", g.texture.name);
			// The inset is centred on the position: 100 - 64/2 = 68 and 50 - 32/2 = 34. At scale 2
			// it becomes 128x64 at 100 - 64 = 36 and 50 - 32 = 18, and moving to (200, 100) gives
			// 136 and 68.
			Assert.Equal(new Rect(68, 34, 64, 32), g.pixelInset);
			button.setScale(new Vector2(2, 2));
			Assert.Equal(new Rect(36, 18, 128, 64), g.pixelInset);
			button.setPosition(new Vector2(200, 100));
			Assert.Equal(new Rect(136, 68, 128, 64), g.pixelInset);
			button.setGlow();
			Assert.Equal("btnGlow", g.texture.name);
			button.setNormal();
			Assert.Equal("btnNormal", g.texture.name);
		}
	}
}
