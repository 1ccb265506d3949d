/*
 * Declares the shared callback delegates and the interfaces through which the code reaches a
 * clock, a key-value preference store and web requests. It also declares the enums and struct that
 * name social networks, device clients and a user's keys.
 */
using System;
using System.Collections.Generic;

namespace Wellezo.Dravalin
{
	public delegate void BFCallback(Dictionary<string, object> data, string errorMessage);

	public delegate void DapiClientListener(DapiClientV2 dapiClient);

	public delegate void DapiResponseCallback(DapiResponse response);

	public interface IClock
	{
		float SecondsSinceStart { get; }

		int FrameCountSinceStart { get; }

		void setClockType(ClockType clockType);
	}

	public interface IPreferenceProvider
	{
		int GetInt(string key, int defaultVal = 0);

		float GetFloat(string key, float defaultVal = 0f);

		string GetString(string key, string defaultVal = "");

		void SetInt(string key, int val);

		void SetFloat(string key, float val);

		void SetString(string key, string val);

		bool HasKey(string key);

		void DeleteKey(string key);

		void DeleteAll();

		void Save();
	}

	/// <summary>
	/// OnResponse can only be set, and its callback receives the request along with its response.
	/// </summary>
	public interface IWebRequest : IDisposable
	{
		string Url { get; set; }

		Dictionary<string, string> Parameters { get; set; }

		Action<IWebRequest, IWebResponse> OnResponse { set; }

		float Age { get; }

		void Send();
	}

	public interface IWebResponse
	{
		string Url { get; }

		string Text { get; }

		string Error { get; }
	}

	/// <summary>
	/// These values differ from ZDKSNID: Facebook is 0 here and 1 there, so a plain cast between
	/// the two enums does not keep the network.
	/// </summary>
	public enum SNIDType
	{
		Facebook = 0,
		Wellezo = 1,
		GamesWithFriends = 2,
		Anonymous = 3,
		WellezoWFN = 4
	}

	public struct UserKeyData
	{
		public string label;

		public string userkey;

		public string userId;

		public long zid;

		public string token;

		public string playerId;

		public string expires;

		public ZDKSNID snid;
	}

	public enum DRAVALINClientID
	{
		iPhone = 2,
		iPad = 25,
		AndroidPhone = 3,
		AndroidTablet = 13,
		WindowsPhone = 26,
		WindowsTablet = 27
	}

	/// <summary>
	/// FACEBOOK and WELLEZO_GUEST are aliases with the same values as Facebook (1) and Anonymous
	/// (24); only WELLEZO_GUEST_SECURE (29) adds a value of its own.
	/// </summary>
	public enum ZDKSNID
	{
		Facebook = 1,
		Twitter = 13,
		Wellezo = 18,
		Google = 21,
		Anonymous = 24,
		WellezoWithFriends = 104,
		FACEBOOK = Facebook,
		WELLEZO_GUEST = Anonymous,
		WELLEZO_GUEST_SECURE = 29
	}

	public delegate void WellezoAuthChoiceCallback(string pid, Action<Action<Action>> accept, Action cancel);

	public delegate void WellezoUsersessionCallback(WellezoUsersession session, string errorMessage);
}
