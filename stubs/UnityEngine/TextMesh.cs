// Stand-in for UnityEngine.TextMesh: a component that holds the text it would render.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}
