// Stand-in for Unity's rendering, animation and sound components. Nothing is drawn or heard: they
// keep the state the scripts read and write. Animator plays named clips with their length and sends a
// clip's events to the object as its time passes them.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material() { }

		public Material(Material source) { color = source.color; name = source.name; }

		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }

		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public Rect rect { get; private set; }

		public Vector2 pivot { get; private set; }

		public float pixelsPerUnit { get; private set; } = 100f;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture == null ? "sprite" : texture.name };
		}
	}

	public class Renderer : Component
	{
		private Material mat;

		public bool enabled { get; set; } = true;

		/// <summary>
		/// Reading material gives back this renderer's own instance, created blank on first read.
		/// Unity instead copies the renderer's shared material on first read.
		/// </summary>
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }

		public string sortingLayerName { get; set; }

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		internal override void AfterClone(Func<Object, Object> remap) { if (mat != null) mat = new Material(mat); }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		/// <summary>The sprite's size at 100 pixels a unit, times the object's scale.</summary>
		public override Bounds bounds
		{
			get
			{
				if (sprite == null) return base.bounds;
				Vector3 s = transform.lossyScale;
				Vector2 size = sprite.rect.size / sprite.pixelsPerUnit;
				// The box is centred on the object's position whatever the sprite's pivot, and it
				// ignores rotation. In Unity, an off-centre pivot shifts a sprite's bounds.
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor, endColor;
		public float startWidth, endWidth;

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }

		public void SetPositions(Vector3[] points) { Array.Copy(points, positions, Math.Min(points.Length, positions.Length)); }
	}

	public enum ScreenOrientation { LandscapeLeft, AutoRotation }

	public static class Screen
	{
		/// <summary>1280 x 720 unless a test sets another screen.</summary>
		public static int width { get; set; } = 1280;

		public static int height { get; set; } = 720;

		public static ScreenOrientation orientation { get; set; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					// Only the object's active state is checked, not the Camera component's
					// enabled flag. Unity's Camera.main returns only an enabled camera.
					if (go.tag == "MainCamera" && go.activeInHierarchy && !go.destroyed)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null) return c;
					}
				}
				return null;
			}
		}

		private float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class CanvasRenderer : Component
	{
		private float alpha = 1f;

		public float GetAlpha() { return alpha; }

		public void SetAlpha(float a) { alpha = a; }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> clipEvents = new List<AnimationEvent>();

		public float length { get; set; } = 1f;

		/// <summary>Host: a looping clip starts over at its end.</summary>
		public bool isLooping { get; set; }

		public void AddEvent(AnimationEvent evt) { clipEvents.Add(evt); clipEvents.Sort((a, b) => a.time.CompareTo(b.time)); }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public class Animator : Behaviour
	{
		private string state;
		private float stateTime;
		private bool fresh;

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public float speed { get; set; } = 1f;

		public AnimatorUpdateMode updateMode { get; set; }

		/// <summary>Host: the state playing now.</summary>
		public string CurrentState { get { return state; } }

		/// <summary>Host: how far into that state it is, in seconds.</summary>
		public float CurrentTime { get { return stateTime; } }

		/// <summary>Starts the state from its beginning unless it is the one playing now.</summary>
		public void Play(string stateName)
		{
			if (stateName == state) return;
			Play(stateName, 0, 0f);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			AnimationClip clip = Clip;
			stateTime = clip == null ? 0 : normalizedTime * clip.length;
			fresh = stateTime <= 0;
		}

		private AnimationClip Clip
		{
			get
			{
				if (runtimeAnimatorController == null || state == null) return null;
				return Array.Find(runtimeAnimatorController.animationClips, c => c.name == state);
			}
		}

		internal void Advance()
		{
			if (destroyed || !enabled || speed <= 0 || !gameObject.activeInHierarchy) return;
			AnimationClip clip = Clip;
			if (clip == null || clip.length <= 0) return;
			float dt = (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : 0.02f * Time.timeScale) * speed;
			if (dt <= 0) return;
			float from = stateTime, to = stateTime + dt;
			bool includeStart = fresh;
			fresh = false;
			bool wrap = clip.isLooping && to >= clip.length;
			stateTime = wrap ? to - clip.length : Math.Min(to, clip.length);
			string playing = state;
			foreach (AnimationEvent e in clip.clipEvents.ToArray())
			{
				bool passed = (includeStart ? e.time >= from : e.time > from) && e.time <= to;
				if (wrap && e.time <= stateTime) passed = true;
				if (!passed) continue;
				gameObject.SendMessage(e.functionName);
				if (state != playing || destroyed) return;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		private bool playing;
		private float startedAt;

		public AudioClip clip { get; set; }

		public float volume { get; set; } = 1f;

		public bool loop { get; set; }

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.unscaledTime - startedAt < clip.length); }
		}

		public void Play() { playing = true; startedAt = Time.unscaledTime; }

		public void Stop() { playing = false; }
	}
}
