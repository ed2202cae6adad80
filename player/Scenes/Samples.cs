// The tween samples scene (MoveSample, RotateSample, SampleInfo, JSUseExample with the sign-in
// stand-in) and the text-to-speech scene (GoogleTextToSpeech).
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		[Scene("Samples")]
		static void Samples()
		{
			Bridge();
			Add<MoveSample>(Cube("MoveCube", new Vector3(-2, 0, 0)));
			Add<RotateSample>(Cube("RotateCube", new Vector3(2, 0, 0)));
			Obj("SampleInfo").AddComponent<SampleInfo>();
			GameObject signIn = Obj("JSUseExample");
			signIn.AddComponent<JSUseExample>();
			signIn.AddComponent<SignIn>();
		}

		[Scene("TextToSpeech")]
		static void TextToSpeech()
		{
			Bridge();
			Obj("GoogleTextToSpeech").AddComponent<GoogleTextToSpeech>();
		}

		static GameObject Cube(string name, Vector3 position)
		{
			GameObject go = Obj(name, null, position);
			Add<MeshRenderer>(go, r => r.material.mainTexture = Tex(name));
			return go;
		}
	}
}
