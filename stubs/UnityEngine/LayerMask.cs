// Stand-in for UnityEngine.LayerMask: the engine's built-in layer names and their numbers.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] builtInLayers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(builtInLayers, layerName);
		}
	}
}
