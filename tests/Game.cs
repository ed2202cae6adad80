// Test helper: a fresh engine, fresh prefs and the player's scenes, driven through the player's commands.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public static class Game
	{
		public static readonly List<string> log = new List<string>();

		/// <summary>Starts the named scene on a clean engine and empty prefs; the trace goes to log.</summary>
		public static void Start(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
		{
			Engine.Reset();
			log.Clear();
			Engine.output = log.Add;
			Application.platform = platform;
			Screen.width = 1024;
			Screen.height = 768;
			PlayerPrefs.Load(Path.Combine(Path.GetTempPath(), "prefs-test-none.txt"));
			PlayerPrefs.DeleteAll();
			LiveScript.isCreated = false;
			Language.isCreated = false;
			MusicPlayingScipt.isCreated = false;
			NativeServices.answerPaid = false;
			NativeServices.scores.Clear();
			Player.Scenes.RegisterAll();
			Engine.LoadScene(scene);
		}

		public static void Do(params string[] commands) { foreach (string c in commands) Player.Commands.Run(c); }

		public static string ScreenText() { return string.Join("\n", Player.Commands.ScreenLines()); }

		public static bool Logged(string text) { return log.Any(l => l.Contains(text)); }
	}
}
