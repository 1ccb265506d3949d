using System;
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.FeatureFramework
{
	/// <summary>
	/// Sends the age check to the server: with the user's submitted age, the age and the minimum age of the
	/// record saved on this device. The server's answer goes to the callback; a failed ask hands it an empty answer.
	/// </summary>
	public class GoogleAgeApiRequest : AjaxRequest
	{
		public enum GoogleAgeRequestBodyType
		{
			BodyAgeUserSubmit
		}

		public const string Action = "googleAgeVerify";

		private readonly Action<CheckableDictionary> callback;

		public GoogleAgeApiRequest(Action<CheckableDictionary> callback, GoogleAgeRequestBodyType bodyType) : base(Action)
		{
			this.callback = callback;
			UserAgeRecord record = UserAgeRecord.Load();
			this.AddParameter("age", record.age);
			this.AddParameter("minimumAge", record.minimumAge);
		}

		public override void Send(int priority = 0x5dc)
		{
			this.Send(null, response => this.callback(response.responseData), response => this.callback(new CheckableDictionary()), priority);
		}
	}

	/// <summary>
	/// The age the user gave on this device and the minimum age it was checked against (the memcache key of the
	/// Google age check, kept locally).
	/// </summary>
	public class UserAgeRecord
	{
		public string id { get; private set; }
		public int age { get; private set; }
		public int minimumAge { get; private set; }

		public UserAgeRecord(string id, int age, int minimumAge)
		{
			this.id = id;
			this.age = age;
			this.minimumAge = minimumAge;
		}

		public void Save()
		{
			PlayerPrefs.SetString(AndroidUserAgeMemcacheFeature.GoogleAgeVerifyMemcacheKey, this.age.ToString());
			PlayerPrefs.SetInt(AndroidUserAgeMemcacheFeature.GoogleAgeVerifyMemcacheKey + ".minimum", this.minimumAge);
		}

		public static UserAgeRecord Load()
		{
			int age;
			int.TryParse(PlayerPrefs.GetString(AndroidUserAgeMemcacheFeature.GoogleAgeVerifyMemcacheKey, "-1"), out age);
			return new UserAgeRecord(string.Empty, age, PlayerPrefs.GetInt(AndroidUserAgeMemcacheFeature.GoogleAgeVerifyMemcacheKey + ".minimum", 0));
		}
	}
}
