using Wellezo.Casino.Config;

namespace Wellezo.Casino.Unity
{
	public class PlayerPrefsStorage : ILocalStorage
	{
		public void SetBool(string key, bool value)
		{
		}

		public void SetBoolForUser(string key, bool value)
		{
		}

		public void SetInt(string key, int value)
		{
		}

		public void SetIntForUser(string key, int value)
		{
		}

		public void SetUint(string key, uint value)
		{
		}

		public void SetUintForUser(string key, uint value)
		{
		}

		public void SetLong(string key, long value)
		{
		}

		public void SetLongForUser(string key, long value)
		{
		}

		public void SetFloat(string key, float value)
		{
		}

		public void SetFloatForUser(string key, float value)
		{
		}

		public void SetDouble(string key, double value)
		{
		}

		public void SetDoubleForUser(string key, double value)
		{
		}

		public void SetString(string key, string value)
		{
		}

		public void SetStringForUser(string key, string value)
		{
		}

		public void DeleteAll()
		{
		}

		public void DeleteKey(string key)
		{
		}

		public void DeleteKeyForUser(string key)
		{
		}

		public void Save()
		{
		}
	}
}
