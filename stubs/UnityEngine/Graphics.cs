// Plain stand-in for the Unity engine: textures, materials, renderers, colliders, cameras, audio,
// animation, the legacy GUITexture/GUIText elements and immediate-mode GUI, and uGUI
// (UnityEngine.UI). Nothing is drawn: the host lists what would be on screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 32;
		public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(string name, int width, int height) : base(name, width, height) { }
	}
	public class Font : Object { public Font() { } public Font(string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip() { } public AudioClip(string name) { this.name = name; } }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		public void SetVector(string property, Vector4 value) { vectors[property] = value; }
		internal Material Copy() { Material m = new Material { mainTexture = mainTexture, color = color, name = name }; foreach (var p in vectors) m.vectors[p.Key] = p.Value; return m; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>Size of the bounds before scale, set by the scene; the bounds are centred on the object.</summary>
		public Vector3 size = Vector3.one;
		public Material material = new Material();
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>Size of the bounds before scale, set by the scene; the bounds are centred on the object.</summary>
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}
	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get { return Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
		/// <summary>Plain perspective projection of a box onto the screen (origin bottom left).</summary>
		internal bool Project(Bounds b, out Rect rect, out float depth)
		{
			Vector3 rel = Quaternion.Inverse(transform.rotation) * (b.center - transform.position);
			depth = rel.z;
			rect = new Rect();
			if (rel.z <= 0.01f) return false;
			float unit = Screen.height / 2f / (rel.z * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2));
			float cx = Screen.width / 2f + rel.x * unit, cy = Screen.height / 2f + rel.y * unit;
			rect = new Rect(cx - b.size.x / 2 * unit, cy - b.size.y / 2 * unit, b.size.x * unit, b.size.y * unit);
			return true;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	/// <summary>Keeps its state; sound is a device, so playing only names the clip in the trace.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, pitch = 1;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; if (clip != null) Engine.Log("sound " + clip.name); }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { if (c != null) Engine.Log("sound " + c.name); }
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public enum AnimationBlendMode { Blend, Additive }
	public class AnimationState
	{
		public string name;
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;
		public bool enabled;
		public float weight, normalizedTime;
	}
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string clip]
		{
			get { AnimationState s; if (!states.TryGetValue(clip, out s)) states[clip] = s = new AnimationState { name = clip }; return s; }
		}
		public bool Play(string clip) { playing = clip; this[clip].enabled = true; return true; }
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(); }
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	/// <summary>Screen rect: transform.position (viewport 0..1) times the screen size plus pixelInset.</summary>
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.white;
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	/// <summary>Screen spot: transform.position (viewport 0..1) times the screen size plus pixelOffset; the box is estimated from the text.</summary>
	public class GUIText : GUIElement
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Material material = new Material();
		public Color color { get { return material.color; } set { material.color = value; } }
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			float size = fontSize == 0 ? 16 : fontSize;
			string[] lines = (text ?? "").Split('\n');
			float w = lines.Max(l => l.Length) * size * 0.6f, h = lines.Length * size * 1.2f;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int a = (int)anchor;
			x -= a % 3 * w / 2;
			y -= (2 - a / 3) * h / 2;
			return new Rect(x, y, w, h);
		}
	}


	/// <summary>Immediate-mode GUI: a button is true when the mouse is released over it; rects are top left.</summary>
	public static class GUI
	{
		internal static readonly List<string> drawn = new List<string>();
		internal static float layoutY, layoutX;
		internal static bool horizontal;
		public static IEnumerable<string> Drawn { get { return drawn.ToList(); } }
		internal static void Begin() { drawn.Clear(); layoutX = layoutY = 0; horizontal = false; }
		public static void Label(Rect r, string text) { drawn.Add("GUI.Label \"" + text + "\" " + r); }
		public static bool Button(Rect r, string text)
		{
			drawn.Add("GUI.Button \"" + text + "\" " + r);
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && r.Contains(new Vector2(m.x, Screen.height - m.y));
		}
	}

	/// <summary>A plain layout: one row after another, items side by side inside a horizontal group.</summary>
	public static class GUILayout
	{
		static Rect Place(string text, bool button)
		{
			string[] lines = text.Split('\n');
			Rect r = new Rect(GUI.layoutX, GUI.layoutY, lines.Max(l => l.Length) * 7 + (button ? 12 : 0), lines.Length * 18 + (button ? 4 : 0));
			if (GUI.horizontal) GUI.layoutX += r.width + 4; else GUI.layoutY += r.height + 2;
			return r;
		}
		public static void Label(string text) { GUI.Label(Place(text, false), text); }
		public static bool Button(string text) { return GUI.Button(Place(text, true), text); }
		public static void BeginHorizontal() { GUI.horizontal = true; GUI.layoutX = 0; }
		public static void EndHorizontal() { GUI.horizontal = false; GUI.layoutX = 0; GUI.layoutY += 24; }
	}

	/// <summary>For an overlay canvas, position is in screen pixels; anchoredPosition is the offset from the parent's centre.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Rect screenRect
		{
			get { Vector3 s = lossyScale, p = position; return new Rect(p.x - sizeDelta.x * s.x / 2, p.y - sizeDelta.y * s.y / 2, sizeDelta.x * s.x, sizeDelta.y * s.y); }
		}
	}

	public static class Host
	{
		/// <summary>Gives an object a RectTransform in place of its Transform, as a uGUI object has.</summary>
		public static RectTransform MakeRect(GameObject go, Vector2 size)
		{
			if (go.transform is RectTransform r0) { r0.sizeDelta = size; return r0; }
			Transform old = go.transform;
			RectTransform r = new RectTransform { owner = go, localPosition = old.localPosition, localScale = old.localScale, localRotation = old.localRotation, sizeDelta = size };
			r.parentTransform = old.parentTransform;
			if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = r;
			foreach (Transform c in old.children) { c.parentTransform = r; r.children.Add(c); }
			go.components[0] = r;
			return r;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}
	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
	}
	public class Image : Graphic { }
	public class RawImage : Graphic { public Texture texture; }
}

namespace UnityScript.Lang
{
	/// <summary>Stand-in for UnityScript's dynamic Array: only push, shift and length.</summary>
	public class Array
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
		public int length { get { return items.Count; } }
		public void push(object value) { items.Add(value); }
		public object shift() { object v = items[0]; items.RemoveAt(0); return v; }
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>Stand-in for Boo's runtime conversion helper.</summary>
	public static class RuntimeServices
	{
		public static object Coerce(object value, System.Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type == typeof(string)) return value.ToString();
			return System.Convert.ChangeType(value, type);
		}
	}
}
