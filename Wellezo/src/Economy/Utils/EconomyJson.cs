/*
 * JSON for the economy library's files and server requests, through LitJson: objects become
 * Dictionary<string, object>, arrays List<object>, numbers long or double.
 */
using System.Collections.Generic;
using LitJson;

namespace Economy.Utils {
	public static class EconomyJson {
		public static string ToJson(object data) {
			return JsonMapper.ToJson(data);
		}

		public static object Parse(string json) {
			return FromJsonData(JsonMapper.ToObject(json));
		}

		private static object FromJsonData(JsonData json) {
			if (json == null) {
				return null;
			}
			if (json.IsObject) {
				Dictionary<string, object> result = new Dictionary<string, object>();
				foreach (string key in json.Keys) {
					result[key] = FromJsonData(json[key]);
				}
				return result;
			}
			if (json.IsArray) {
				List<object> result = new List<object>();
				for (int i = 0; i < json.Count; i++) {
					result.Add(FromJsonData(json[i]));
				}
				return result;
			}
			if (json.IsString) {
				return (string)json;
			}
			if (json.IsBoolean) {
				return (bool)json;
			}
			if (json.IsDouble) {
				return (double)json;
			}
			if (json.IsInt) {
				return (long)(int)json;
			}
			return (long)json;
		}

		public static long GetLong(Dictionary<string, object> data, string key) {
			object value;
			return data != null && data.TryGetValue(key, out value) && value != null ? System.Convert.ToInt64(value) : 0;
		}

		public static string GetString(Dictionary<string, object> data, string key) {
			object value;
			return data != null && data.TryGetValue(key, out value) && value != null ? value.ToString() : null;
		}
	}
}
