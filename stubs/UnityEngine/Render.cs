// Stand-in for Unity's rendering, sound and animation (UnityEngine): plain holders, nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// This stub gives a new shader for any name, unlike Unity, which gives null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public Shader shader;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name; color = source.color; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; shader = source.shader;
			textures = new Dictionary<string, Texture>(source.textures);
		}
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; if (propertyName == "_MainTex") mainTexture = texture; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5;
		// Perspective projection to pixels (origin bottom left), z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			// This stub always projects in perspective and never uses orthographicSize, whereas
			// Unity projects an orthographic camera orthographically.
			Vector3 p = transform.InverseTransformDirection(position - transform.position);
			float f = Screen.height / 2f / (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			if (p.z == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			return new Vector3(Screen.width / 2f + p.x * f / p.z, Screen.height / 2f + p.y * f / p.z, p.z);
		}
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.camera : null; } }
	}

	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}
	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1, time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip playing now, or null.
		public string playing;
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		/// <summary>
		/// This stub returns true with no clip behind it, unlike Unity, which returns false when
		/// there is no animation to play.
		/// </summary>
		public bool Play() { playing = playing ?? "default"; return true; }
		public bool Play(string animation) { playing = animation; this[animation].time = 0; return true; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public AudioClip clip;
		public bool loop, mute;
		bool m_Playing;
		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		/// <summary>
		/// This stub does nothing here, where Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static void SetQualityLevel(int index) { level = index; }
		public static void IncreaseLevel() { if (level < 5) level++; }
		public static void DecreaseLevel() { if (level > 0) level--; }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}

	// Immediate-mode GUI: records the labels drawn each frame; a Button or Toolbar answers clicked only for a caption
	// the host has queued (stand-in only: GUI.Click).
	public static class GUI
	{
		static readonly List<string> drawing = new List<string>();
		static readonly List<string> queued = new List<string>();
		// Set to null, it is the default skin again, as in Unity.
		static GUISkin mSkin = new GUISkin();
		public static GUISkin skin { get { return mSkin; } set { mSkin = value ?? new GUISkin(); } }
		public static Color contentColor = Color.white, color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		// Stand-in only: the labels of the last frame, and a click on a caption for the next one.
		public static List<string> Labels = new List<string>();
		public static void Click(string caption) { queued.Add(caption); }

		internal static void BeginFrame() { drawing.Clear(); }
		internal static void EndFrame() { Labels = new List<string>(drawing); }
		internal static void Reset() { drawing.Clear(); queued.Clear(); Labels.Clear(); skin = new GUISkin(); }

		public static void Label(Rect position, string text) { drawing.Add(text); }
		public static void Label(Rect position, string text, GUIStyle style) { drawing.Add(text); }
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawing.Add(text);
			return queued.Remove(text);
		}
		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			for (int i = 0; i < texts.Length; i++) { drawing.Add(texts[i]); if (queued.Remove(texts[i])) selected = i; }
			return selected;
		}
	}

	// The event OnGUI handles: OnGUI runs once a frame here, as the repaint.
	public enum EventType { Repaint }

	public class Event
	{
		public static Event current { get; } = new Event();
		public EventType type { get { return EventType.Repaint; } }
	}

	public static class GUIUtility
	{
		/// <summary>
		/// This stub leaves GUI.matrix unchanged, unlike Unity, where this call rotates the GUI
		/// matrix about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
