// Stand-in for UnityEngine's asset and rendering classes: rendering, audio and physics are not rebuilt,
// so these hold the values the game sets and reads, and nothing is drawn or played. Missing art is blank.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
		public void Apply() { }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; }
		public int renderQueue { get; set; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class TextAsset : Object
	{
		public string text { get; set; }
		public byte[] bytes { get; set; }
	}

	public class AudioClip : Object { public float length { get; set; } }

	public class Font : Object { }

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		public Material sharedMaterial { get; set; }
		public Bounds bounds { get; set; }
		public string sortingLayerName { get; set; }
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public Bounds bounds { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		public float orthographicSize { get; set; }
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	// An asset bundle made from downloaded bytes: there are no engine assets here, so it is a blank placeholder
	// bundle that holds nothing, made at once.
	public class AssetBundle : Object
	{
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return new AssetBundleCreateRequest { isDone = true, assetBundle = new AssetBundle() }; }
		public Object Load(string name) { return null; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}

namespace UnityEngine
{
	// Stand-in for UnityEngine.LineRenderer: the renderer of pay lines; nothing is drawn here.
	public class LineRenderer : Renderer
	{
	}
}
