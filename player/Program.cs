// The console player: the host's part. It builds each scene in code, runs frames, feeds input
// from the commands on standard input and prints what would be on screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		/// <summary>
		/// Main reads the arguments, loads the prefs file, registers every scene, loads the named
		/// one, then runs one command per input line until end of input or "quit". It returns 2
		/// with a usage line when no scene name is given, and 0 after saving prefs.
		/// </summary>
		public static int Main(string[] args)
		{
			string scene = null, prefs = "PlayerPrefs.txt";
			for (int i = 0; i < args.Length; i++)
			{
				// Each flag consumes the next argument, so a flag given last throws
				// IndexOutOfRangeException; an unknown platform name makes Enum.Parse throw.
				if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i]);
				else if (args[i] == "--screen")
				{
					// For example "1024x768" splits into "1024" and "768", giving width 1024 and
					// height 768; text without an "x" fails on size[1].
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
				}
				else if (args[i] == "--prefs") prefs = args[++i];
				else scene = args[i];
			}
			if (scene == null)
			{
				Console.WriteLine("usage: player SCENE [--platform Android] [--screen WIDTHxHEIGHT] [--prefs FILE]");
				return 2;
			}
			PlayerPrefs.Load(prefs);
			Scenes.RegisterAll();
			Engine.LoadScene(scene);
			string line;
			// The session ends on end of input or on a line that reads "quit" after trimming.
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				// A failing command, such as one with a missing or unparsable word, is printed and
				// the loop goes on.
				try { Commands.Run(line); }
				catch (Exception e) { Console.WriteLine("error: " + e); }
			}
			PlayerPrefs.Save();
			return 0;
		}
	}

	/// <summary>The player's commands, one a line; the tests drive the game through them too.</summary>
	public static class Commands
	{
		public static void Run(string line)
		{
			// A null separator array splits on whitespace, and RemoveEmptyEntries drops the gaps,
			// so a blank line yields no words and is ignored.
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return;
			switch (w[0])
			{
				case "run": Engine.Step(int.Parse(w[1])); break;
				case "click": Mouse(F(w[1]), F(w[2]), true); Mouse(F(w[1]), F(w[2]), false); break;
				case "press": Mouse(F(w[1]), F(w[2]), true); break;
				case "release": Mouse(Input.mousePosition.x, Input.mousePosition.y, false); break;
				case "drag":
					float x1 = F(w[1]), y1 = F(w[2]), x2 = F(w[3]), y2 = F(w[4]);
					// This is six pressed frames at i = 0..5 and one release frame, seven in all;
					// from (0,0) to (100,50) the points are (0,0), (20,10) … (100,50).
					for (int i = 0; i <= 5; i++) Mouse(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, true);
					Mouse(x2, y2, false);
					break;
				case "axis": Input.SetAxis(w[1], F(w[2])); break;
				case "button":
					// The button is held for exactly one frame, then it is released and one more
					// frame runs.
					Input.pressedButtons.Add(w[1]); Engine.Step();
					Input.pressedButtons.Remove(w[1]); Engine.Step();
					break;
				case "touch":
					// This only queues the touch and steps no frame; the phase name matches
					// case-insensitively.
					Input.nextTouch = new Touch { position = new Vector2(F(w[1]), F(w[2])), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true) };
					break;
				case "tilt": Input.acceleration = new Vector3(F(w[1]), Input.acceleration.y, Input.acceleration.z); break;
				case "screen": foreach (string s in ScreenLines()) Console.WriteLine(s); break;
				case "prefs": foreach (string s in PlayerPrefs.Lines()) Console.WriteLine(s); break;
				default: Console.WriteLine("unknown command " + w[0]); break;
			}
		}

		/// <summary>
		/// The invariant culture makes "0.5" parse the same on every locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		/// <summary>Holds the mouse at a point, pressed or not, for one frame.</summary>
		public static void Mouse(float x, float y, bool down)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = down;
			Engine.Step();
		}

		/// <summary>What would be drawn now: the scene, then a line per visible element, then OnGUI output.</summary>
		public static string[] ScreenLines()
		{
			var lines = new System.Collections.Generic.List<string> { "scene " + Application.loadedLevelName };
			foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
			{
				foreach (Component c in go.GetComponents<Component>())
				{
					string kind = c.GetType().Name, what = null, rect = null;
					float alpha = 1;
					// Only the first matching kind is reported, and disabled or unlisted
					// components are skipped by the continue.
					if (c is GUITexture g && g.enabled) { what = g.texture?.name; rect = g.GetScreenRect().ToString(); alpha = g.color.a; }
					else if (c is GUIText t && t.enabled) { what = "\"" + t.text + "\""; rect = t.GetScreenRect().ToString(); alpha = t.material.color.a; }
					else if (c is UnityEngine.UI.Graphic ui && ui.enabled && go.transform is RectTransform rt)
					{
						what = c is UnityEngine.UI.Text tx ? "\"" + tx.text + "\"" : c is UnityEngine.UI.RawImage ri ? ri.texture?.name : null;
						rect = rt.screenRect.ToString();
						alpha = ui.color.a;
					}
					else if (c is Renderer r && r.enabled) { what = r.material.mainTexture?.name; rect = "at " + go.transform.position + (go.transform.rotation == Quaternion.identity ? "" : " turned " + go.transform.eulerAngles); }
					else continue;
					// Alpha is shown only when it differs from 1 by more than 0.001; for example
					// 0.333 prints as " alpha 0.33".
					lines.Add("  " + go.name + " " + kind + " " + (what ?? "-") + " " + rect + (Mathf.Abs(alpha - 1) > 0.001f ? " alpha " + alpha.ToString("0.##", CultureInfo.InvariantCulture) : ""));
				}
			}
			lines.AddRange(GUI.Drawn.Select(d => "  " + d));
			return lines.ToArray();
		}
	}
}
