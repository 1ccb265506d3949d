using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// Named colour channels that the server may recolour (a sale popup's colours); views read them by channel.
	/// </summary>
	public static class ColorUtils
	{
		public enum ColorChannel
		{
			popupColor,
			popupGradient,
			popupTitle,
			popupBody,
			saleItemTitle,
			saleBonus,
			saleOtherOffersLabel,
			saleOtherOffersFrame
		}

		public static readonly Dictionary<ColorChannel, Color> channels = new Dictionary<ColorChannel, Color>();

		/// <summary>
		/// Sets a channel from a hex colour ("RRGGBB" or "RRGGBBAA", "#" optional).
		/// </summary>
		public static void SetColorChannel(string hex, ColorChannel channel)
		{
			hex = hex.TrimStart('#');
			uint value = System.Convert.ToUInt32(hex, 16);
			if (hex.Length <= 6) value = (value << 8) | 0xFF;
			channels[channel] = new Color((value >> 24 & 0xFF) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
		}
	}
}
