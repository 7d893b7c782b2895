// Stands in for the Unity engine, which is not part of this project: the GUI, textures, sounds,
// particles, lines and animations. Nothing is drawn or heard: GUI keeps a list of what was drawn
// in the last frame, a sound is one console line, and the rest keep what was asked of them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? Click;
		public static List<string> Drawn = new List<string>();

		// True in the frame where the host's click (GUI pixels, origin top-left) lies in the rect.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Drawn.Add(position + " " + style.name);
			return Click.HasValue && position.Contains(Click.Value);
		}
	}

	public static class Graphics
	{
		public static void DrawTexture (Rect position, Texture texture) { GUI.Drawn.Add(position + " " + texture.name); }
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class AudioSource : Component
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name + " at " + position); }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
	}

	public enum WrapMode { Default, Once, Loop }
	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float length;
	}

	// The clip that plays stays playing until another is played or it is stopped.
	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play (string name, PlayMode mode = PlayMode.StopSameLayer) { playing = name; }
		public void CrossFade (string name, float fadeLength, PlayMode mode) { playing = name; }
		public void Stop (string name) { if (playing == name) playing = null; }
		public void Rewind (string name) { }
		public bool IsPlaying (string name) { return playing == name; }
	}
}
