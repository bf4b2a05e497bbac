// Stand-in for the Unity engine (not Unity itself): input, GUI, screen, time, application, sound,
// animation, pictures, devices and web requests, only what the scripts call. Art and sound are
// blank placeholders with a name. See ../shared/STANDIN.md and README.md.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum KeyCode { Mouse0, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow, Home, M, Q }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum RuntimePlatform { Android, WindowsPlayer }
	public enum WrapMode { Once, Loop }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration, mousePosition;
		public static DeviceOrientation deviceOrientation;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public class GUIStyle { }
	public class GUISkin : Object { }

	public static class GUI
	{
		public static Vector2? click;
		public static string typed;
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) => drawn.Add(text);
		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(text);
		public static void Label(Rect position, Texture image) => drawn.Add(image?.name);
		public static void Label(Rect position, Texture image, GUIStyle style) => drawn.Add(image?.name);
		public static void Box(Rect position, string text) => drawn.Add(text);
		public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(text);
		public static bool Button(Rect position, string text) => Button(position, text, null);
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(text);
			// The first button that takes the click uses it up, as Unity's GUI uses the event.
			if (!click.HasValue || !position.Contains(click.Value)) return false;
			click = null;
			return true;
		}
		public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image?.name, style);
		public static string TextField(Rect position, string text) => TextField(position, text, null);
		public static string TextField(Rect position, string text, GUIStyle style)
		{
			// Text set by the host's type command replaces whatever the field held; Unity edits
			// the field from key presses instead.
			string shown = typed ?? text;
			drawn.Add(shown);
			return shown;
		}
		/// <summary>
		/// Always returns the position it was given, so a scroll view never moves here, unlike
		/// Unity, where dragging scrolls it.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
		public static void EndScrollView() { }
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain fields with a fixed 800 by 480 size, unlike Unity, where these come from the
		/// device.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float timeScale = 1, time;
		/// <summary>
		/// Both are fixed at 0.02 a frame here; Unity's deltaTime is the measured frame time, and
		/// its fixedDeltaTime can be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quitRequested;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static void LoadLevel(int index) => Player.pendingLevel = index;
		public static void Quit() => quitRequested = true;
	}

	public static class Handheld
	{
		public static int vibrations;
		/// <summary>
		/// Only counts calls here; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() => vibrations++;
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing here; Unity frees unreferenced assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static readonly List<AudioClip> played = new List<AudioClip>();
		public AudioClip clip;
		public bool mute;
		float level = 1;
		public float volume { get => level; set => level = Mathf.Clamp01(value); }
		public bool isPlaying { get; private set; }
		readonly List<AudioClip> sounding = new List<AudioClip>();
		float soundingAt = -1;
		public void Play()
		{
			isPlaying = true;
			Sound(clip);
		}
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) => Sound(oneShot);
		// Plays on a source of its own at that point, which lives as long as the clip.
		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position) => played.Add(oneShot);

		void Sound(AudioClip started)
		{
			if (soundingAt != Time.time) sounding.Clear();
			soundingAt = Time.time;
			sounding.Add(started);
			played.Add(started);
		}

		// A source destroyed in the frame that started a clip cuts it off before it is heard.
		internal void Cut()
		{
			if (soundingAt == Time.time) foreach (AudioClip c in sounding) played.RemoveAt(played.LastIndexOf(c));
			sounding.Clear();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class AnimationClip : Object
	{
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public string playing;
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public AnimationClip GetClip(string name) => clips.TryGetValue(name, out var c) ? c : clips[name] = new AnimationClip { name = name };
		public void Play() => playing ??= "default";
		public void Play(string name) => playing = name;
		public void CrossFade(string name) => playing = name;
		public void CrossFade(string name, float fadeLength) => playing = name;
		public void Blend(string name) => playing = name;
		public void Blend(string name, float targetWeight) => playing = name;
		internal override void CopyFieldsFrom(Component original, Dictionary<Object, Object> map) => playing = ((Animation)original).playing;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override void CopyFieldsFrom(Component original, Dictionary<Object, Object> map)
		{
			var source = (Renderer)original;
			enabled = source.enabled;
			material = new Material { name = source.material.name, color = source.material.color, mainTextureOffset = source.material.mainTextureOffset };
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal bool done;
	}

	// A real HTTP GET of the url; done when the answer is in.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;
		public WWW(string url) { request = Get(url); }
		static async Task<string> Get(string url)
		{
			using var answer = await client.GetAsync(url);
			answer.EnsureSuccessStatusCode();
			return await answer.Content.ReadAsStringAsync();
		}
		public bool isDone => request.IsCompleted;
		public string text => request.IsCompletedSuccessfully ? request.Result : "";
		public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}
}
