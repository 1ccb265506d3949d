/*
 * Builds tracking events as dictionaries of named fields and hands them to one dispatcher that all
 * instances share. Each Append method fills its own set of fields, replacing missing inputs with
 * defaults, and ends in DispatchZTrackData. That method adds a "data" entry holding the game id
 * and app version, optionally logs the JSON, and wraps the dictionary in a ZTrackItem. Nothing is
 * sent until SetZTrackDispatcher has been called on some instance; until then events are dropped
 * without notice. FailedToMakeZTrackCall only counts and logs call strings in a static table.
 */
using System;
using System.Collections.Generic;
using Wellezo.Core.Util;
using Language = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Tracking.ZTrack
{
	public partial class ZTrackPhpWrapper : Singleton<ZTrackPhpWrapper>, IDisposable
	{
		public const string LogChannel = "ZTrack";
		
		/// <summary>
		/// Field names as they appear in the tracked dictionary; value, value2, value3 and visit
		/// also serve as fill-in text when an input is empty.
		/// </summary>
		private const string Action = "action";
		private const string Counter = "counter";
		private const string Count = "count";
		private const string CountSample = "sample_count";
		private const string Rate = "rate";
		private const string Value = "value";
		private const string Value2 = "value2";
		private const string Value3 = "value3";
		private const string UserId = "user_id";
		private const string Kingdom = "kingdom";
		private const string Phylum = "phylum";
		private const string Class = "class";
		private const string Family = "family";
		private const string Genus = "genus";
		private const string Milestone = "milestone";
		private const string Timestamp = "client_device_ts";
		private const string Visit = "visit";
		private const string Source = "source";
		private const string Affiliate = "affiliate";
		private const string Creative = "creative";
		private const string Active = "active";
		private const string Verb = "verb";
		private const string Target = "target";
		private const string ObjectKey = "object";
		private const string Amount = "amount";
		private const string Location = "location";
		private const string Associate = "associate";
		private const string Key = "key";
		private const string MessageClick = "message_click";
		private const string SendKey = "sendkey";
		private const string IsSendKeyHashed = "isSendkeyHashed";
		private const string Gid = "gid";
		private const string Client = "client";
		private const string HashedString = "1";
		private const string Social = "social";
		private const string Snid = "snid";
		private const string Data = "data";
		
		/// <summary>
		/// TrackEvent passes "1" as the value; the "Unknown" defaults replace null or empty
		/// arguments in AppendCounter and FailedToMakeZTrackCall.
		/// </summary>
		private const string DefaultValue = "1";
		private const string DefaultCounter = "Unknown";
		private const string DefaultInputValue = "Unknown";
		private const string DefaultKingdom = "Unknown";
		private const string DefaultPhylum = "Unknown";
		private const string DefaultClassName = "Unknown";
		private const string DefaultFamily = "Unknown";
		private const string DefaultGenus = "Unknown";
		
		private static string TaxonomyDelineator = null;
		
		/// <summary>
		/// Static tally per joined call string, created on the first failure and kept for as long
		/// as the class stays loaded.
		/// </summary>
		private static Dictionary<string, int> failureCount = null;
		
		/// <summary>
		/// One dispatcher for every wrapper, so that a wrapper made where an event is tracked sends it too.
		/// </summary>
		private static IZTrackDispatcher dispatcher;

		/// <summary>
		/// Writes each tracked item to the log as well.
		/// </summary>
		public bool ZTrackLogToConsole { get; set; }

		/// <summary>
		/// Although this is an instance method, it sets the static dispatcher, so a wrapper created
		/// anywhere afterwards sends through it.
		/// </summary>
		public void SetZTrackDispatcher(IZTrackDispatcher dispatcher)
		{
			ZTrackPhpWrapper.dispatcher = dispatcher;
		}

		private void DispatchZTrackData(Dictionary<string, object> trackingData)
		{
			// Events tracked before a dispatcher is set are discarded here, with no log.
			if (dispatcher == null)
			{
				return;
			}
			
			// Changes the caller's dictionary before it is copied into the ZTrackItem; Add throws
			// if a "data" key is already present, and none of the builders here add one.
			this.AddGidAndClient(trackingData);
			if (this.ZTrackLogToConsole)
			{
				Log.Info(LogChannel + ": " + LitJson.JsonMapper.ToJson(trackingData));
			}
			dispatcher.DispatchZTrackItem(new ZTrackItem(trackingData));
		}
		
		public void Dispose()
        {
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
        }
	
		protected virtual void Dispose(bool disposing)
        {
        }
		
		/// <summary>
		/// The call string is built from the first seven arguments only, and genus falls back to
		/// "Unknown" here rather than to the class name.
		/// </summary>
		public static void FailedToMakeZTrackCall(object counter,
			object inputValue,
			object kingdom,
			object phylum,
			object className,
			object family,
			object genus = null,
			object milestone = null,
			object timestamp = null)
		{
			FailedToMakeZTrackCallString(GetStringOrDefault(counter, DefaultCounter),
				GetStringOrDefault(inputValue, DefaultInputValue),
				GetStringOrDefault(kingdom, DefaultKingdom),
				GetStringOrDefault(phylum, DefaultPhylum),
				GetStringOrDefault(className, DefaultClassName),
				GetStringOrDefault(family, DefaultFamily),
				GetStringOrDefault(genus, DefaultGenus));
		}
		
		private static void FailedToMakeZTrackCallString(string counter, string inputValue, string kingdom, string phylum, string className, string family, string genus)
		{
			if (failureCount == null)
			{
				failureCount = new Dictionary<string, int>();
			}
			
			string callString = counter + TaxonomyDelineator + inputValue + TaxonomyDelineator + kingdom + TaxonomyDelineator + phylum + TaxonomyDelineator + className + TaxonomyDelineator + family + TaxonomyDelineator + genus;
			if (!failureCount.ContainsKey(callString))
			{
				failureCount.Add(callString, 0);
			}
			// A new call string starts at 0 and is incremented, so its first failure records 1 and
			// the second records 2.
			failureCount[callString] = failureCount[callString] + 1;

			Log.Warning("WARNING: Changing ZTrack call string: " + callString + ",  because there were too many failures. Counter: " + counter + " inputValue: " + inputValue);
		}

		/// <summary>
		/// Converts each argument with ToString. Null or empty required fields become "Unknown",
		/// while genus, milestone and timestamp stay null so that AppendCounterString applies its
		/// own rules. Example: AppendCounter("flow", null, "popup_dialog", null, "ban", "tos")
		/// sends value "Unknown", phylum "Unknown", genus "ban" and the current timestamp.
		/// </summary>
		public void AppendCounter(object counter,
			object inputValue,
			object kingdom,
			object phylum,
			object className,
			object family,
			object genus = null,
			object milestone = null,
			object timestamp = null)
		{
			this.AppendCounterString(GetStringOrDefault(counter, DefaultCounter),
				GetStringOrDefault(inputValue, DefaultInputValue),
				GetStringOrDefault(kingdom, DefaultKingdom),
				GetStringOrDefault(phylum, DefaultPhylum),
				GetStringOrDefault(className, DefaultClassName),
				GetStringOrDefault(family, DefaultFamily),
				GetStringOrNull(genus),
				GetStringOrNull(milestone),
				GetStringOrNull(timestamp));
		}

		private void AppendCounterString(string counter,
			string inputValue,
			string kingdom,
			string phylum,
			string className,
			string family,
			string genus = null,
			string milestone = null,
			string timestamp = null)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			// A missing genus repeats the class name.
			if (genus == null)
			{
				genus = className;
			}

			if (inputValue == string.Empty)
			{
				inputValue = Value;
			}
			
			trackingData.Add(Counter, counter);
			trackingData.Add(Count, 1);
			trackingData.Add(Value, inputValue);
			trackingData.Add(Kingdom, kingdom);
			trackingData.Add(Phylum, phylum);
			trackingData.Add(Class, className);
			trackingData.Add(Family, family);
			trackingData.Add(Genus, genus);
			
			if (milestone != null)
			{
				trackingData.Add(Milestone, milestone);
			}
			
			if (timestamp != null)
			{
				trackingData.Add(Timestamp, timestamp);
			}
			else
			{
				// Without a caller timestamp, the device time is used, as whole seconds in text.
				trackingData.Add(Timestamp, GetTimeStamp());
			}

			this.DispatchZTrackData(trackingData);
		}

		/// <summary>
		/// Counts one event under its counter and taxonomy, from the broadest name to the narrowest.
		/// </summary>
		public void TrackEvent(string counter, string kingdom, string phylum = null, string className = null, string family = null, string genus = null)
		{
			// Always sends the value "1"; omitted taxonomy levels go through AppendCounter's
			// defaults, so a null phylum is tracked as "Unknown".
			this.AppendCounter(counter, DefaultValue, kingdom, phylum, className, family, genus);
		}

		/// <summary>
		/// Unlike AppendCounter, these arguments are not defaulted: a null phylum, class or family
		/// is stored as null, and an empty inputValue becomes the literal "value". The count goes
		/// under "sample_count" instead of "count", and "rate" is added only when a rate is given.
		/// </summary>
		public void AppendCounterSample(string counter,
			string inputValue,
			string kingdom,
			string phylum,
			string className,
			string family,
			string genus,
			string milestone = null,
			string timestamp = null,
			int? rate = null)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			if (genus == null)
			{
				genus = className;
			}
			
			if (inputValue == string.Empty)
			{
				inputValue = Value;
			}
			
			trackingData.Add(Counter, counter);
			trackingData.Add(CountSample, 1);
			trackingData.Add(Value, inputValue);
			trackingData.Add(Kingdom, kingdom);
			trackingData.Add(Phylum, phylum);
			trackingData.Add(Class, className);
			trackingData.Add(Family, family);
			trackingData.Add(Genus, genus);
			
			if (rate.HasValue)
			{
				trackingData.Add(Rate, rate.Value);
			}
			
			if (milestone != null)
			{
				trackingData.Add(Milestone, milestone);
			}
			
			if (timestamp != null)
			{
				trackingData.Add(Timestamp, timestamp);
			}
			else
			{
				trackingData.Add(Timestamp, GetTimeStamp());
			}
			
			this.DispatchZTrackData(trackingData);
		}

		/// <summary>
		/// The counter is always "source". An empty source becomes "visit" and also serves as the
		/// class. The kingdom is the localized app title and the phylum is the game abbreviation;
		/// no timestamp is added.
		/// </summary>
		public void AppendDAUFromSource(string source,
			string affiliate,
			string creative,
			string active,
			string family,
			string genus)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			if (string.IsNullOrEmpty(source))
			{
				source = Visit;
			}

			trackingData.Add(Counter, Source);
			trackingData.Add(Count, 1);
			trackingData.Add(Value, source);
			trackingData.Add(Affiliate, affiliate);
			trackingData.Add(Creative, creative);
			trackingData.Add(Active, active);
			
			trackingData.Add(Kingdom, Language.Get("App_Title"));
			trackingData.Add(Phylum, GameIdUtil.GetGameAbbreviation());
			trackingData.Add(Class, source);
			trackingData.Add(Family, family);
			trackingData.Add(Genus, genus);

			this.DispatchZTrackData(trackingData);
		}

		/// <summary>
		/// Counter "associate". Empty second and third values become the literals "value2" and
		/// "value3", while the first value and the key pass through as given; no family, genus or
		/// timestamp is sent.
		/// </summary>
		public void AppendAssociateWithKey(string key,
			string inputValue,
			string inputValue2,
			string inputValue3,
			string kingdom,
			string phylum,
			string className)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			if (string.IsNullOrEmpty(inputValue2))
			{
				inputValue2 = Value2;
			}
			
			if (string.IsNullOrEmpty(inputValue3))
			{
				inputValue3 = Value3;
			}
			
			trackingData.Add(Counter, Associate);
			trackingData.Add(Count, 1);
			trackingData.Add(Value, inputValue);
			trackingData.Add(Value2, inputValue2);
			trackingData.Add(Value3, inputValue3);
			trackingData.Add(Key, key);
			trackingData.Add(Kingdom, kingdom);
			trackingData.Add(Phylum, phylum);
			trackingData.Add(Class, className);

			this.DispatchZTrackData(trackingData);
		}

		/// <summary>
		/// An empty verb sends nothing. Empty target, object and amount become the literals
		/// "value2", "value3" and "value"; there is no count field, and location passes through as
		/// given.
		/// </summary>
		public void AppendSocialWithVerb(string verb,
			string target,
			string theObject,
			string amount,
			string location,
			string kingdom,
			string phylum,
			string className,
			string family,
			string genus)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			if (string.IsNullOrEmpty(verb))
			{
				return;
			}
			
			if (string.IsNullOrEmpty(target))
			{
				target = Value2;
			}
			
			if (string.IsNullOrEmpty(theObject))
			{
				theObject = Value3;
			}
			
			if (string.IsNullOrEmpty(amount))
			{
				amount = Value;
			}

			trackingData.Add(Counter, Social);
			trackingData.Add(Verb, verb);
			trackingData.Add(Target, target);
			trackingData.Add(ObjectKey, theObject);
			trackingData.Add(Amount, amount);
			trackingData.Add(Location, location);
			trackingData.Add(Kingdom, kingdom);
			trackingData.Add(Phylum, phylum);
			trackingData.Add(Class, className);
			trackingData.Add(Family, family);
			trackingData.Add(Genus, genus);

			this.DispatchZTrackData(trackingData);
		}

		/// <summary>
		/// Same as the two-argument form with isHashed false, so no hashed flag is sent.
		/// </summary>
		public void AppendPNTracking(string sendKey)
		{
			this.AppendPNTracking(sendKey, false);
		}

		/// <summary>
		/// An empty send key sends nothing. When the key is hashed, "isSendkeyHashed" is set to
		/// "1"; otherwise only the counter, the send key and the added data entry go out.
		/// </summary>
		public void AppendPNTracking(string sendKey, bool isHashed)
		{
			Dictionary<string, object> trackingData = new Dictionary<string, object>();
			
			if (string.IsNullOrEmpty(sendKey))
			{
				return;
			}
			
			trackingData.Add(Counter, MessageClick);
			trackingData.Add(SendKey, sendKey);
			
			if (isHashed)
			{
				trackingData.Add(IsSendKeyHashed, HashedString);
			}

			this.DispatchZTrackData(trackingData);		
		}

		/// <summary>
		/// Null and empty text both give the default, so string.Empty becomes "Unknown".
		/// </summary>
		private static string GetStringOrDefault(object value, string defaultValue)
		{
			string text = GetStringOrNull(value);
			return string.IsNullOrEmpty(text) ? defaultValue : text;
		}

		private static string GetStringOrNull(object value)
		{
			return (value == null) ? null : value.ToString();
		}

		/// <summary>
		/// The device time in seconds since the Unix epoch.
		/// </summary>
		private static string GetTimeStamp()
		{
			// The cast to long truncates, so 100.9 seconds after the epoch gives "100".
			return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
		}

		private void AddGidAndClient(Dictionary<string, object> dictionary)
		{
			// Nested under "data" so that the game id and the Application.version string travel
			// with every event.
			Dictionary<string, object> ztrackData = new Dictionary<string, object>();
			ztrackData.Add(Gid, GameIdUtil.GetGameId());
			ztrackData.Add(Client, UnityEngine.Application.version);

			dictionary.Add(Data, ztrackData);
		}
	}
}
