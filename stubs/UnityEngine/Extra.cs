// Stand-in for further UnityEngine classes the game names: particles, animation, text meshes, render
// textures, meshes, IMGUI styles and touches. Rendering, animation and input are not rebuilt: these hold
// the values the game sets and reads, and nothing is drawn, played or touched.
namespace UnityEngine
{
	public class ParticleSystem : Component { }

	public class ParticleRenderer : Renderer { }

	/// <summary>The legacy animation player: no clips play here.</summary>
	public class Animation : Behaviour { public bool Play() { return false; } public bool Play(string animation) { return false; } public void Stop(string animation) { } }

	public class AnimationClip : Object { }

	public class RenderTexture : Texture { }

	public class Mesh : Object { }

	public struct Touch { }

	public class GUIContent
	{
		public GUIContent(string text) { this.text = text; }
		public string text { get; set; }
	}

	public class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }

		/// <summary>No font is rendered here: each character is taken as half the font size wide, a line as the font size high.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			int length = content == null || content.text == null ? 0 : content.text.Length;
			return new Vector2(length * fontSize * 0.5f, fontSize);
		}
	}
}

namespace UnityEngine.Assertions
{
	/// <summary>Named by an alias only; nothing here calls an assertion.</summary>
	public static class Assert { }
}
