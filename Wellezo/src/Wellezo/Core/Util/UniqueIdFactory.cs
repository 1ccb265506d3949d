using System;
using UnityEngine;

namespace Wellezo.Core.Util
{
	/// <summary>
	/// Ids that stay the same on this device: the device's own id is made once and kept in the player's preferences.
	/// </summary>
	public static class UniqueIdFactory
	{
		private const string DeviceIdKey = "UniqueIdFactory.DeviceId";

		public static Guid UniqueDeviceId
		{
			get
			{
				string stored = PlayerPrefs.GetString(DeviceIdKey, string.Empty);
				if (string.IsNullOrEmpty(stored))
				{
					stored = Guid.NewGuid().ToString();
					PlayerPrefs.SetString(DeviceIdKey, stored);
				}
				return new Guid(stored);
			}
		}
	}
}
