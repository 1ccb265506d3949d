/*
 * Wraps a string-keyed object dictionary, such as parsed JSON, with typed reads and JSON output.
 * Every typed read passes through TryConvert, which accepts values already of the asked type and
 * converts numbers, strings, enums, nested dictionaries and lists. ToJson walks the data
 * recursively through WriteJsonValue, which CheckableList also uses to write its entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Wellezo.Core.Util;
using System.Globalization;
using LitJson;

namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// The constructor is exposed for unit tests but discouraged for general use. You should be
	/// calling static methods off of CheckableDictionary to get your object. See CheckableDictionary
	/// for more details.
	/// Reads come in two kinds. The checked getters (GetChecked, GetCheckedValue, GetObject, GetValue,
	/// GetString, GetBoolean, GetList, GetArrayList, CreateCheckableDictionaryForKey) warn on a missing
	/// key and fail on a value that can't be read as the asked type, and then hand back the default.
	/// TryGetValue, TryGetValueAs, GetValueOrDefault and EmptyIfTypeMismatch are quiet; GetUnsafe makes
	/// no check, so a missing key or another type throws. A value is read as the asked type when it
	/// already is one, when a number, bool or string converts to it, when a parsed object is asked for
	/// as a dictionary type or a parsed array as a list type.
	/// </summary>
	public class CheckableDictionary : IEnumerable<KeyValuePair<string, object>>
	{
		private const string LogChannel = "CheckableDictionary";
		/// <summary>
		/// Held by reference: the constructor and Init keep the passed dictionary, so changes made
		/// through either side show in the other.
		/// </summary>
		protected Dictionary<string, object> data = new Dictionary<string, object>();
		public readonly Dictionary<string, object> trackingData = new Dictionary<string, object>();

		public static readonly CheckableDictionary EMPTY_DICTIONARY = new CheckableDictionary();
		
		public CheckableDictionary() {}
		
		public CheckableDictionary(Dictionary<string, object> data)
		{
			Init(data);
		}
	
		public virtual void Init(Dictionary<string, object> data)
		{
			this.data = data;
		}

		public static implicit operator Dictionary<string, object>(CheckableDictionary dictionary)
		{
			// A null wrapper converts to null rather than throwing.
			return dictionary == null ? null : dictionary.data;
		}

		public object this[string key]
		{
			// A missing key throws KeyNotFoundException here, unlike the getters below.
			get { return this.data[key]; }
			set { this.data[key] = value; }
		}

		public ICollection<string> Keys
		{
			get { return this.data.Keys; }
		}

		public int Count
		{
			get { return this.data.Count; }
		}

		public bool ContainsKey(string key)
		{
			return this.data.ContainsKey(key);
		}

		public bool Check(string key)
		{
			return this.ContainsKey(key);
		}

		public void Add(string key, object value)
		{
			// A duplicate key throws, as Dictionary.Add does.
			this.data.Add(key, value);
		}

		public bool TryGetValue(string key, out object value)
		{
			return this.data.TryGetValue(key, out value);
		}

		public bool TryGetValueAs<T>(string key, T defaultValue, out T value)
		{
			object raw;
			// Returns false, with defaultValue, both for a missing key and for a value that won't
			// convert.
			if (this.data.TryGetValue(key, out raw) && TryConvert(raw, out value))
			{
				return true;
			}
			value = defaultValue;
			return false;
		}

		#region Checked getters

		public T GetChecked<T>(string key, T defaultValue)
		{
			object raw;
			// For example, with data {"n": "12"}, GetChecked("n", 0) converts the string to 12,
			// GetChecked("n", false) fails to parse, logs and returns false, and GetChecked("m",
			// 7) warns and returns 7.
			if (!this.data.TryGetValue(key, out raw))
			{
				Warn("Missing key '{0}', using default {1}", key, defaultValue);
				return defaultValue;
			}
			T value;
			if (!TryConvert(raw, out value))
			{
				// A stored null reaches this line only when T is a value type, because null
				// converts to any reference type.
				Fail("Key '{0}' holds {1}, not {2}; using default {3}", key, raw == null ? "null" : raw.GetType().Name, typeof(T).Name, defaultValue);
				return defaultValue;
			}
			return value;
		}

		public T GetCheckedValue<T>(string key, T defaultValue)
		{
			return this.GetChecked(key, defaultValue);
		}

		public object GetObject(string key)
		{
			// With object as the type, any non-null value is already an instance, so only a
			// missing key leads to the default.
			return this.GetChecked<object>(key, null);
		}

		public T GetObject<T>(string key)
		{
			return this.GetChecked(key, default(T));
		}

		public T GetObject<T>(string key, T defaultValue)
		{
			return this.GetChecked(key, defaultValue);
		}

		public object GetValue(string key)
		{
			return this.GetObject(key);
		}

		public T GetValue<T>(string key)
		{
			return this.GetObject<T>(key);
		}

		public T GetValue<T>(string key, T defaultValue)
		{
			return this.GetObject(key, defaultValue);
		}

		public string GetString(string key)
		{
			return this.GetChecked<string>(key, null);
		}

		public bool GetBoolean(string key)
		{
			// A stored 1 reads as true and 0 as false through Convert; the string "true" parses,
			// but "yes" fails and gives false.
			return this.GetChecked(key, false);
		}

		public List<object> GetList(string key)
		{
			// Stored lists of object and CheckableLists convert; a List<int> is not an
			// IList<object>, so it fails and gives null.
			return this.GetChecked<List<object>>(key, null);
		}

		public ArrayList GetArrayList(string key)
		{
			// The entries are copied into a new ArrayList.
			return this.GetChecked<ArrayList>(key, null);
		}

		public CheckableDictionary CreateCheckableDictionaryForKey(string key)
		{
			// A stored plain dictionary is wrapped in a new CheckableDictionary that shares it,
			// while a stored CheckableDictionary is returned as it is.
			return this.GetChecked<CheckableDictionary>(key, null);
		}

		#endregion

		#region Unchecked getters

		public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
		{
			T value;
			// The return value is ignored, because value already holds either the converted value
			// or the default.
			this.TryGetValueAs(key, defaultValue, out value);
			return value;
		}

		public T EmptyIfTypeMismatch<T>(string key) where T : new()
		{
			T value;
			// Falls back to a new T for a missing key, a mismatch or null; for example, a missing
			// "profileManaged" gives an empty CheckableDictionary, so chained reads return their
			// defaults.
			return this.TryGetValueAs(key, default(T), out value) && value != null ? value : new T();
		}

		public T GetUnsafe<T>(string key)
		{
			// A plain cast with no number conversion: a stored int read as long throws
			// InvalidCastException.
			return (T)this.data[key];
		}

		#endregion

		#region JSON

		public string ToJson()
		{
			JsonWriter writer = new JsonWriter();
			this.ToJson(writer);
			return writer.ToString();
		}

		public void ToJson(JsonWriter writer)
		{
			writer.WriteObjectStart();
			foreach (KeyValuePair<string, object> pair in this.data)
			{
				writer.WritePropertyName(pair.Key);
				WriteJsonValue(writer, pair.Value);
			}
			writer.WriteObjectEnd();
		}

		internal static void WriteJsonValue(JsonWriter writer, object value)
		{
			// String comes before the IEnumerable branch, since a string is enumerable, and
			// string, bool and enums come before the IConvertible branch, so each is written in
			// its own form.
			if (value == null)
			{
				writer.Write((string)null);
			}
			else if (value is string)
			{
				writer.Write((string)value);
			}
			else if (value is bool)
			{
				writer.Write((bool)value);
			}
			else if (value is Enum)
			{
				// Enums are written as their underlying number.
				writer.Write(Convert.ToInt64(value));
			}
			else if (value is double || value is float || value is decimal)
			{
				writer.Write(Convert.ToDouble(value));
			}
			else if (value is ulong)
			{
				// ulong has its own branch because Convert.ToInt64 overflows on values above
				// long.MaxValue.
				writer.Write((ulong)value);
			}
			else if (value is IConvertible && !(value is char))
			{
				// The remaining convertible values, such as int, short or byte, are written as
				// 64-bit integers; char is excluded here and is written as text further down.
				writer.Write(Convert.ToInt64(value));
			}
			else if (value is CheckableDictionary)
			{
				((CheckableDictionary)value).ToJson(writer);
			}
			else if (value is CheckableList)
			{
				((CheckableList)value).ToJson(writer);
			}
			else if (value is IDictionary<string, object>)
			{
				// Other dictionaries are copied into a new Dictionary and written as a JSON
				// object.
				new CheckableDictionary(new Dictionary<string, object>((IDictionary<string, object>)value)).ToJson(writer);
			}
			else if (value is IEnumerable)
			{
				// Any other enumerable is written as an array, with each item written recursively.
				writer.WriteArrayStart();
				foreach (object item in (IEnumerable)value)
				{
					WriteJsonValue(writer, item);
				}
				writer.WriteArrayEnd();
			}
			else
			{
				// Anything else is written as its ToString text.
				writer.Write(value.ToString());
			}
		}

		#endregion

		public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
		{
			return this.data.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#region Conversion

		internal static bool TryConvert<T>(object raw, out T value)
		{
			object converted;
			if (TryConvert(raw, typeof(T), out converted))
			{
				value = (T)converted;
				return true;
			}
			value = default(T);
			return false;
		}

		internal static bool TryConvert(object raw, Type type, out object converted)
		{
			converted = null;
			if (raw == null)
			{
				// Null reads as any reference type but as no value type, nullable ones included,
				// because Nullable<T> is itself a value type.
				return !type.IsValueType;
			}
			if (type.IsInstanceOfType(raw))
			{
				converted = raw;
				return true;
			}

			try
			{
				CheckableDictionary checkable = raw as CheckableDictionary;
				// Both a CheckableDictionary and a raw Dictionary<string, object> are unwrapped to
				// the same underlying data.
				Dictionary<string, object> dictionary = checkable != null ? checkable.data : raw as Dictionary<string, object>;
				if (dictionary != null)
				{
					if (typeof(CheckableDictionary).IsAssignableFrom(type))
					{
						// Builds the asked-for subtype through its dictionary constructor; a
						// subtype without that constructor throws MissingMethodException, which is
						// caught below.
						converted = Activator.CreateInstance(type, dictionary);
					}
					else if (type.IsAssignableFrom(typeof(Dictionary<string, object>)))
					{
						converted = dictionary;
					}
					// A dictionary asked for as a list, a number or a string fails here rather
					// than falling through to the later checks.
					return converted != null;
				}

				CheckableList checkableList = raw as CheckableList;
				IList<object> list = checkableList != null ? checkableList.entries : raw as IList<object>;
				if (list != null)
				{
					// A CheckableList wraps the same entries, ArrayList and List<object> get
					// copies, and a type that the list already is receives the list itself.
					if (type == typeof(CheckableList))
					{
						converted = new CheckableList(list);
					}
					else if (type == typeof(ArrayList))
					{
						converted = new ArrayList(new List<object>(list));
					}
					else if (type.IsInstanceOfType(list))
					{
						converted = list;
					}
					else if (type.IsAssignableFrom(typeof(List<object>)))
					{
						converted = new List<object>(list);
					}
					return converted != null;
				}

				if (type.IsEnum)
				{
					// Strings are parsed by member name, ignoring case; numbers map straight to a
					// value, so 2 gives the member whose value is 2 even if no member declares it.
					converted = raw is string ? Enum.Parse(type, (string)raw, true) : Enum.ToObject(type, Convert.ToInt64(raw, CultureInfo.InvariantCulture));
					return true;
				}
				if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
				{
					// InvariantCulture makes "1.5" parse the same on every locale; a double 3.7
					// read as int rounds to 4, while the string "3.5" read as int throws and is
					// caught.
					converted = Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
					return true;
				}
			}
			catch (Exception)
			{
				// FormatException, InvalidCastException, OverflowException, ArgumentException, MissingMethodException:
				// not readable as that type
			}
			return false;
		}

		#endregion

		#region Private members

		private void Warn(string message, params object[] args)
		{
			Log.Warning(LogUtil.ChannelMessage(LogChannel, message, args));
		}
	
		private void Fail(string message, params object[] args)
		{
			Log.ExceptionCB(LogUtil.ChannelMessage(LogChannel, message, args));
		}
		#endregion
	}
}
