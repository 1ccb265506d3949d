using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;
using Xunit;

namespace Wellezo.Tests
{
	// The captured log is process-wide: no other test runs while these count log lines.
	[CollectionDefinition("CheckableDictionaryLog", DisableParallelization = true)]
	public class CheckableDictionaryLogCollection
	{
	}

	[Collection("CheckableDictionaryLog")]
	public class CheckableDictionaryTests
	{
		enum Suit
		{
			Clubs = 0,
			Hearts = 2
		}

		private const string Payload = "{\"name\":\"Ann\",\"chips\":1500,\"xp\":12345678901,\"ratio\":0.5,\"vip\":true,"
			+ "\"suit\":2,\"chipsText\":\"42\",\"nothing\":null,"
			+ "\"profile\":{\"uid\":7,\"likes\":[{\"from\":9},{\"from\":11}]},\"tiers\":[\"100\",\"200\"]}";

		// Collects the CheckableDictionary channel's lines from the stand-in engine's log.
		private static List<KeyValuePair<LogType, string>> CaptureLog(System.Action action)
		{
			List<KeyValuePair<LogType, string>> lines = new List<KeyValuePair<LogType, string>>();
			Application.LogCallback handler = (condition, stackTrace, type) =>
			{
				if (condition != null && condition.Contains("CheckableDictionary"))
				{
					lock (lines)
					{
						lines.Add(new KeyValuePair<LogType, string>(type, condition));
					}
				}
			};
			Application.logMessageReceived += handler;
			try
			{
				action();
			}
			finally
			{
				Application.logMessageReceived -= handler;
			}
			return lines;
		}

		[Fact]
		public void ServerPayloadIsReadBackAsTypedValues()
		{
			CheckableDictionary data = new AjaxResponse("{\"success\":true," + Payload.Substring(1)).responseData;
			List<KeyValuePair<LogType, string>> log = CaptureLog(() =>
			{
				Assert.Equal("Ann", data.GetString("name"));
				Assert.Equal(1500, data.GetChecked<int>("chips", 0));
				Assert.Equal(1500u, data.GetChecked<uint>("chips", 0));
				Assert.Equal(12345678901L, data.GetObject<long>("xp"));
				Assert.Equal(0.5f, data.GetObject<float>("ratio", 3f));
				Assert.True(data.GetBoolean("vip"));
				Assert.Equal(Suit.Hearts, data.GetCheckedValue("suit", Suit.Clubs));
				Assert.Equal("42", data.GetChecked<string>("chipsText", "0"));
				Assert.Null(data.GetObject("nothing"));

				CheckableDictionary profile = data.EmptyIfTypeMismatch<CheckableDictionary>("profile");
				Assert.Equal(7L, profile.GetValueOrDefault<long>("uid", 0));
				CheckableList likes = profile.GetValueOrDefault<CheckableList>("likes");
				Assert.Equal(2, likes.Count);
				Assert.True(likes.Contains(11L, "from"));
				Assert.False(likes.Contains(10L, "from"));

				Assert.Equal("200", data.GetArrayList("tiers")[1]);
				Assert.Equal(new object[] { "100", "200" }, data.GetList("tiers").ToArray());
			});
			Assert.Empty(log);
		}

		[Fact]
		public void CheckedGettersWarnOnMissingKeyAndFailOnWrongType()
		{
			CheckableDictionary data = new JSONDictionary(Payload);

			List<KeyValuePair<LogType, string>> missing = CaptureLog(() =>
			{
				Assert.Equal(-1, data.GetChecked("seat", -1));
				Assert.Null(data.GetString("seat"));
				Assert.Null(data.CreateCheckableDictionaryForKey("seat"));
			});
			Assert.Equal(3, missing.Count);
			Assert.All(missing, line => Assert.Equal(LogType.Warning, line.Key));
			Assert.Contains("seat", missing[0].Value);

			List<KeyValuePair<LogType, string>> wrongType = CaptureLog(() =>
			{
				Assert.Equal(5, data.GetChecked("name", 5));
				Assert.Null(data.GetObject<CheckableDictionary>("chips"));
				Assert.Null(data.GetList("profile"));
				Assert.False(data.GetValue("nothing", false));
			});
			Assert.Equal(4, wrongType.Count);
			Assert.All(wrongType, line => Assert.Equal(LogType.Exception, line.Key));
			Assert.Contains("name", wrongType[0].Value);
		}

		[Fact]
		public void QuietGettersReturnDefaultsWithoutLoggingAndGetUnsafeThrows()
		{
			CheckableDictionary data = new JSONDictionary(Payload);
			string code = null;
			bool found = true;
			CheckableDictionary empty = null;

			List<KeyValuePair<LogType, string>> log = CaptureLog(() =>
			{
				found = data.TryGetValueAs<string>("code", "null", out code);
				Assert.Equal(0L, data.GetValueOrDefault<long>("name", 0));
				empty = data.EmptyIfTypeMismatch<CheckableDictionary>("chips");
			});

			Assert.Empty(log);
			Assert.False(found);
			Assert.Equal("null", code);
			Assert.Equal(0, empty.Count);
			Assert.Equal(0, data.EmptyIfTypeMismatch<CheckableDictionary>("missing").Count);
			Assert.Throws<KeyNotFoundException>(() => data.GetUnsafe<string>("missing"));
		}

		[Fact]
		public void ToJsonKeepsNestedValuesForTheNextParse()
		{
			CheckableDictionary built = new CheckableDictionary();
			built["success"] = false;
			built["code"] = -24;
			built["nested"] = new Dictionary<string, object> { { "list", new List<object> { 1, "two", null } } };
			built.Add("suit", Suit.Hearts);

			JSONDictionary parsed = new JSONDictionary(built.ToJson());

			Assert.False(parsed.GetBoolean("success"));
			Assert.Equal(-24, parsed.GetChecked("code", 0));
			Assert.Equal(2, parsed.GetChecked("suit", 0));
			JSONDictionary nested = parsed.GetDictionary("nested");
			Assert.Same(nested, parsed.CreateCheckableDictionaryForKey("nested"));
			Assert.Equal(new object[] { 1, "two", null }, ((List<object>)nested["list"]).ToArray());
		}
	}
}
