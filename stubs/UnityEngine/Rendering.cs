// Stand-in for the Unity engine (UnityEngine): camera, renderer, materials, textures, audio and the
// attributes the scripts carry. Nothing is drawn or heard: each keeps its state. See README.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		float height { get { return orthographicSize * 2f; } }
		float width { get { return height * Screen.width * rect.width / (Screen.height * rect.height); } }

		/// <summary>
		/// Maps from the camera's position alone, as an orthographic camera that never rotates;
		/// Unity also handles perspective cameras and the camera's rotation.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / width + 0.5f, (p.y - c.y) / height + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * width, c.y + (v.y - 0.5f) * height, c.z + v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3((rect.x + v.x * rect.width) * Screen.width, (rect.y + v.y * rect.height) * Screen.height, v.z);
		}
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null when it cannot find
		/// the shader.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(Shader shader) { name = shader.name; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	/// <summary>Keeps what a source plays; a one-shot is logged, since it leaves no state.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		bool paused;

		public void Play() { isPlaying = true; paused = false; }
		public void Stop() { isPlaying = false; paused = false; }
		public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
		public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
		public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + clip.name); }
	}

	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
