using System;
using Wellezo.Casino.Config;

namespace Wellezo.Casino.Storage
{
	/// <summary>
	/// Binary values kept in the device's local storage (base64 text), so that they outlive a restart.
	/// </summary>
	public static class GameStorage
	{
		public static void StoreValue(string key, byte[] value)
		{
			LocalStorage.instance.SetString(key, Convert.ToBase64String(value));
			LocalStorage.instance.Save();
		}

		/// <summary>
		/// The bytes stored under the key, or null when there are none.
		/// </summary>
		public static object GetValue(string key)
		{
			return LocalStorage.instance.HasKey(key) ? Convert.FromBase64String(LocalStorage.instance.GetString(key)) : null;
		}

		public static void DeleteValue(string key)
		{
			LocalStorage.instance.DeleteKey(key);
			LocalStorage.instance.Save();
		}
	}
}
