// Stand-in for the Unity engine: the components that hold what is shown or heard, the camera and the colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class AsyncOperation { }

	public class Camera : Behaviour
	{
		/// <summary>Half the height of the view in world units; the view is centred on the camera.</summary>
		public float orthographicSize = 5;

		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.camera; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float half = orthographicSize, halfWidth = half * Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * half, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float half = orthographicSize, halfWidth = half * Screen.width / Screen.height;
			return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / half + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = Color.gray;
		public Texture2D texture;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>How many times Play was called.</summary>
		public int plays;
		public void Play() { isPlaying = true; plays++; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip last played.</summary>
		public string playing = "";
		public bool Play(string clip) { playing = clip; return true; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class Collider : Component
	{
		/// <summary>The box's size, centred on the object.</summary>
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}
}
