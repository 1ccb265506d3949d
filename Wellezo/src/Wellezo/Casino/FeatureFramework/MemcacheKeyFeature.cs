using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.FeatureFramework
{
	/// <summary>
	/// A key of the user's memcache on the server: given a value, sets it; else reads it (value).
	/// </summary>
	public class MemcacheKeyFeature : AjaxFeature
	{
		public const string SetAction = "setMemcacheKey";
		public const string GetAction = "getMemcacheKey";

		public string key { get; private set; }
		public string value { get; private set; }

		private readonly bool isSet;

		public MemcacheKeyFeature(string key)
		{
			this.key = key;
		}

		public MemcacheKeyFeature(string key, string value)
		{
			this.key = key;
			this.value = value;
			this.isSet = true;
		}

		protected override AjaxRequest GetRequest()
		{
			Dictionary<string, object> parameters = new Dictionary<string, object> { { "key", this.key } };
			if (this.isSet)
			{
				parameters["value"] = this.value;
			}
			return new AjaxActionRequest(this.isSet ? SetAction : GetAction, parameters);
		}

		protected override bool ValidateResponse(AjaxResponse response)
		{
			return response.responseData.ContainsKey("key");
		}

		protected override void HandleSuccess(AjaxResponse response)
		{
			this.value = response.responseData.GetValueOrDefault<string>("value", null);
			this.FinishInitialization(true);
		}

		protected override void HandleFailure(AjaxResponse response)
		{
			this.FinishInitialization(false);
		}
	}

	/// <summary>
	/// The memcache keys of the Android user's age check, with the values they hold until one is saved.
	/// </summary>
	public static class AndroidUserAgeMemcacheFeature
	{
		public const string GoogleAgeVerifyMemcacheKey = "googleAgeVerify";

		public static readonly Dictionary<string, object> MemcacheKeyDict = new Dictionary<string, object>
		{
			{ GoogleAgeVerifyMemcacheKey, "-1" }
		};
	}

	/// <summary>
	/// Memcache values kept on this device, by key: a key not saved yet holds its default.
	/// </summary>
	public class ObjectCache
	{
		private readonly Dictionary<string, object> defaults;

		public ObjectCache(Dictionary<string, object> defaults)
		{
			this.defaults = defaults;
		}

		public object GetObjectSync(string key)
		{
			object defaultValue;
			this.defaults.TryGetValue(key, out defaultValue);
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, null) : defaultValue;
		}
	}

	/// <summary>
	/// The user's memcache over a device cache: how it may be used, and whether only the server's copy counts.
	/// </summary>
	public class Memcache
	{
		public enum Mode
		{
			ReadOnly,
			ReadWrite
		}

		public ObjectCache cache { get; private set; }
		public Mode mode { get; private set; }
		public bool RemoteCacheOnly { get; set; }

		public Memcache(ObjectCache cache, Mode mode)
		{
			this.cache = cache;
			this.mode = mode;
		}
	}
}
