// Compact helpers the scene builders share: blank placeholder art named after its role, GUI
// elements, uGUI elements, plain objects and prefab templates.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static partial class Scenes
	{
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		/// <summary>A blank placeholder texture named after its role (the same role gives the same texture).</summary>
		public static Texture2D Tex(string role, int width = 64, int height = 32)
		{
			Texture2D t;
			if (!textures.TryGetValue(role, out t)) textures[role] = t = new Texture2D(role, width, height);
			return t;
		}

		public static AudioClip Clip(string role) { return new AudioClip(role); }

		/// <summary>Adds a component and sets its fields; Awake runs once the builder ends.</summary>
		public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
		{
			T c = go.AddComponent<T>();
			init?.Invoke(c);
			return c;
		}

		/// <summary>A plain object, under a parent when one is given.</summary>
		public static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3))
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = position;
			return go;
		}

		/// <summary>A prefab template: outside the scene, so it gets no messages until instantiated.</summary>
		public static GameObject Prefab(string name, Transform parent = null)
		{
			GameObject go = Engine.Prefab(name);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		/// <summary>A GUITexture at viewport (0,0,z) whose pixelInset is the screen rect (origin bottom left).</summary>
		public static GUITexture GuiTex(string name, string texture, float x, float y, float w, float h, float z = 1, Transform parent = null)
		{
			GameObject go = Obj(name, parent);
			go.transform.position = new Vector3(0, 0, z);
			GUITexture g = go.AddComponent<GUITexture>();
			g.texture = texture == null ? null : Tex(texture, (int)w, (int)h);
			g.pixelInset = new Rect(x, y, w, h);
			return g;
		}

		/// <summary>An overlay canvas: a screen-sized RectTransform centred on the screen.</summary>
		public static RectTransform Canvas(string name)
		{
			GameObject go = Obj(name);
			RectTransform r = Host.MakeRect(go, new Vector2(Screen.width, Screen.height));
			r.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return r;
		}

		/// <summary>A uGUI element at anchored (x, y) from its parent's centre, of size (w, h).</summary>
		public static RectTransform UI(string name, Transform parent, float x, float y, float w, float h)
		{
			GameObject go = Obj(name, parent);
			RectTransform r = Host.MakeRect(go, new Vector2(w, h));
			r.anchoredPosition = new Vector2(x, y);
			return r;
		}

		public static RawImage UIRaw(string name, Transform parent, string texture, float x, float y, float w, float h)
		{
			RawImage i = UI(name, parent, x, y, w, h).gameObject.AddComponent<RawImage>();
			i.texture = texture == null ? null : Tex(texture, (int)w, (int)h);
			return i;
		}

		public static Text UIText(string name, Transform parent, string text, float x, float y, float w = 200, float h = 40)
		{
			Text t = UI(name, parent, x, y, w, h).gameObject.AddComponent<Text>();
			t.text = text;
			return t;
		}
	}
}

namespace Player
{
	public static partial class Scenes
	{
		public static readonly string[] languages = { "en", "fr", "de", "it", "es", "zh", "ja", "ar" };

		/// <summary>JCBridge and the stand-in for its native side, as every scene has them.</summary>
		public static void Bridge()
		{
			GameObject go = Obj("JCBridge");
			go.AddComponent<JCBridge>();
			go.AddComponent<NativeServices>();
		}

		/// <summary>The persistent objects (Language, MusicPlayingScipt, LiveScript with AudioManager); their own checks keep one copy.</summary>
		public static void Persistent()
		{
			Add<Language>(Obj("Language"), l =>
			{
				foreach (System.Reflection.FieldInfo f in typeof(Language).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
					if (f.FieldType == typeof(Texture2D[]))
						f.SetValue(l, System.Array.ConvertAll(languages, code => Tex(f.Name.Substring(4) + "_" + code, 160, 50)));
			});
			Add<MusicPlayingScipt>(Obj("MusicPlayer"), m => m.bgMusic = Clip("menuMusic"));
			GameObject live = Obj("LiveObject");
			live.AddComponent<LiveScript>();
			Add<AudioManager>(live, a => { a.button = Clip("button"); a.tick = Clip("tick"); });
		}
	}
}
