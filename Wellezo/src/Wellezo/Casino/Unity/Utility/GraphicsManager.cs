using UnityEngine;
using Wellezo.Casino.Unity.UI.CustomColor;

namespace Wellezo.Casino.Unity.Utility
{
	/// <summary>
	/// The views' colours by key: the custom colour manager's channels.
	/// </summary>
	public static class GraphicsManager
	{
		public static CustomColorManager Instance
		{
			get { return CustomColorManager.Instance; }
		}

		public static Color GetColor(string key)
		{
			return CustomColorManager.Instance.GetChannelColor(key);
		}
	}
}

namespace Wellezo.Casino.Unity.Colors.Accessors
{
	/// <summary>
	/// The colour channels of a button that sends: while it sends, and once it may send again.
	/// </summary>
	public enum ColorKey
	{
		NotYet,
		WhileSending,
	}
}
