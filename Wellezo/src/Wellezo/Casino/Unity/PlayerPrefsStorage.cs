/*
 * ILocalStorage over Unity PlayerPrefs. Bools go in as the ints 1 and 0, and uint, long and
 * double, which PlayerPrefs cannot hold, go in as invariant-culture strings and are parsed back,
 * falling back to the given default. Each ForUser method forwards to its plain twin with the key
 * passed through UserKey, so values are kept apart per logged-in uid. Save flushes PlayerPrefs to
 * disk.
 */
using System.Globalization;
using UnityEngine;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;

namespace Wellezo.Casino.Unity
{
	public class PlayerPrefsStorage : ILocalStorage
	{
		public void SetBool(string key, bool value)
		{
			// Any nonzero int reads back as true in GetBool.
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public void SetBoolForUser(string key, bool value)
		{
			SetBool(UserKey(key), value);
		}

		public void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public void SetIntForUser(string key, int value)
		{
			SetInt(UserKey(key), value);
		}

		public void SetUint(string key, uint value)
		{
			// uint goes up to about 4.29 billion, past int's 2,147,483,647, so it is kept as text;
			// invariant culture matches the parse in GetUint.
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public void SetUintForUser(string key, uint value)
		{
			SetUint(UserKey(key), value);
		}

		public void SetLong(string key, long value)
		{
			// long is kept as text for the same reason: an int would overflow above 2,147,483,647.
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public void SetLongForUser(string key, long value)
		{
			SetLong(UserKey(key), value);
		}

		public void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}

		public void SetFloatForUser(string key, float value)
		{
			SetFloat(UserKey(key), value);
		}

		public void SetDouble(string key, double value)
		{
			// "R" gives text that parses back to the same double, which the default format may not
			// for every value.
			PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public void SetDoubleForUser(string key, double value)
		{
			SetDouble(UserKey(key), value);
		}

		public void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public void SetStringForUser(string key, string value)
		{
			SetString(UserKey(key), value);
		}

		public void DeleteAll()
		{
			// Removes every stored key, the per-user ones of all uids included.
			PlayerPrefs.DeleteAll();
		}

		public void DeleteKey(string key)
		{
			PlayerPrefs.DeleteKey(key);
		}

		public void DeleteKeyForUser(string key)
		{
			PlayerPrefs.DeleteKey(UserKey(key));
		}

		public void Save()
		{
			PlayerPrefs.Save();
		}
		public bool GetBool(string key)
		{
			return GetBool(key, false);
		}

		public bool GetBool(string key, bool defaultValue)
		{
			// The default is turned into 1 or 0, so a missing key returns it unchanged.
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public bool GetBoolForUser(string key)
		{
			return GetBool(UserKey(key));
		}

		public bool GetBoolForUser(string key, bool defaultValue)
		{
			return GetBool(UserKey(key), defaultValue);
		}

		public int GetInt(string key)
		{
			// A missing key gives 0.
			return PlayerPrefs.GetInt(key);
		}

		public int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public int GetIntForUser(string key)
		{
			return GetInt(UserKey(key));
		}

		public int GetIntForUser(string key, int defaultValue)
		{
			return GetInt(UserKey(key), defaultValue);
		}

		public uint GetUint(string key)
		{
			return GetUint(key, 0);
		}

		public uint GetUint(string key, uint defaultValue)
		{
			uint value;
			// A missing key reads as null and fails to parse, as does negative or out-of-range
			// text such as "-1"; both give defaultValue.
			return uint.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public uint GetUintForUser(string key)
		{
			return GetUint(UserKey(key));
		}

		public uint GetUintForUser(string key, uint defaultValue)
		{
			return GetUint(UserKey(key), defaultValue);
		}

		public long GetLong(string key)
		{
			return GetLong(key, 0);
		}

		public long GetLong(string key, long defaultValue)
		{
			long value;
			// Same fallback as GetUint: missing or unparsable text, or a value beyond long's
			// range, gives defaultValue.
			return long.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public long GetLongForUser(string key)
		{
			return GetLong(UserKey(key));
		}

		public long GetLongForUser(string key, long defaultValue)
		{
			return GetLong(UserKey(key), defaultValue);
		}

		public float GetFloat(string key)
		{
			// A missing key gives 0.
			return PlayerPrefs.GetFloat(key);
		}

		public float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public float GetFloatForUser(string key)
		{
			return GetFloat(UserKey(key));
		}

		public float GetFloatForUser(string key, float defaultValue)
		{
			return GetFloat(UserKey(key), defaultValue);
		}

		public double GetDouble(string key)
		{
			return GetDouble(key, 0);
		}

		public double GetDouble(string key, double defaultValue)
		{
			double value;
			// Float style accepts signs, decimals and exponents such as "1.5E+20"; invariant
			// culture expects a dot as the decimal point.
			return double.TryParse(PlayerPrefs.GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public double GetDoubleForUser(string key)
		{
			return GetDouble(UserKey(key));
		}

		public double GetDoubleForUser(string key, double defaultValue)
		{
			return GetDouble(UserKey(key), defaultValue);
		}

		public string GetString(string key)
		{
			// A missing key gives an empty string.
			return PlayerPrefs.GetString(key);
		}

		public string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public string GetStringForUser(string key)
		{
			return GetString(UserKey(key));
		}

		public string GetStringForUser(string key, string defaultValue)
		{
			return GetString(UserKey(key), defaultValue);
		}

		public bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public bool HasKeyForUser(string key)
		{
			return HasKey(UserKey(key));
		}

		/// <summary>
		/// Keys stored for the user are prefixed with the logged-in user's uid and a dash, as
		/// FriendListFeature builds its per-user cache keys.
		/// </summary>
		private static string UserKey(string key)
		{
			// Each link is checked for null, so with no app, user or user data the prefix is empty
			// and the key becomes a dash plus the key, shared by all such cases.
			User user = CasinoApp.Instance == null ? null : CasinoApp.Instance.user;
			Uid uid = user == null || user.userData == null ? null : user.userData.uid;
			// A uid whose value prints as 42 turns the key "score" into "42-score".
			return (uid == null ? string.Empty : uid.value.ToString(CultureInfo.InvariantCulture)) + "-" + key;
		}
	}
}
