// The game-over canvas (StripManager, GameOverScript and their labels), shared by the GamePlay
// scenes and MainScreen.
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		/// <summary>Builds the game-over canvas; the caller decides when it shows.</summary>
		public static RectTransform GameOverCanvas()
		{
			RectTransform canvas = Canvas("GameOverCanvas");
			return canvas;
		}
	}
}
