using System.Collections.Generic;
using LitJson;
using Wellezo.Casino.Utility;

namespace Wellezo.Core.Util
{
    /// <summary>
    /// Reads the parsed JSON of web responses: typed fields with a default when absent, and the
    /// conversion into the CheckableDictionary the response handlers take.
    /// </summary>
    public static class JsonUtils
    {
        public static bool GetBool(JsonData data, string key)
        {
            JsonData value = Get(data, key);
            return value != null && value.IsBoolean && (bool)value;
        }

        public static int GetInt(JsonData data, string key)
        {
            JsonData value = Get(data, key);
            if (value == null)
            {
                return 0;
            }
            if (value.IsInt)
            {
                return (int)value;
            }
            if (value.IsLong)
            {
                return (int)(long)value;
            }
            int result;
            return (value.IsString && int.TryParse((string)value, out result)) ? result : 0;
        }

        public static string GetString(JsonData data, string key)
        {
            JsonData value = Get(data, key);
            return (value == null) ? null : (value.IsString ? (string)value : value.ToJson());
        }

        /// <summary>
        /// Converts a JSON object into a CheckableDictionary; nested objects become CheckableDictionary
        /// and arrays CheckableList.
        /// </summary>
        public static CheckableDictionary ToCheckable(JsonData data)
        {
            return (CheckableDictionary)ToValue(data);
        }

        public static string ToUnformattedJson(CheckableDictionary data)
        {
            JsonWriter writer = new JsonWriter();
            data.ToJson(writer);
            return writer.ToString();
        }

        private static JsonData Get(JsonData data, string key)
        {
            if (data == null || !data.IsObject || !data.ContainsKey(key))
            {
                return null;
            }
            return data[key];
        }

        private static object ToValue(JsonData data)
        {
            if (data == null)
            {
                return null;
            }
            switch (data.GetJsonType())
            {
                case JsonType.Object:
                    Dictionary<string, object> map = new Dictionary<string, object>();
                    foreach (string key in data.Keys)
                    {
                        map[key] = ToValue(data[key]);
                    }
                    return new CheckableDictionary(map);
                case JsonType.Array:
                    List<object> list = new List<object>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        list.Add(ToValue(data[i]));
                    }
                    return new CheckableList(list);
                case JsonType.String:
                    return (string)data;
                case JsonType.Int:
                    return (int)data;
                case JsonType.Long:
                    return (long)data;
                case JsonType.Double:
                    return (double)data;
                case JsonType.Boolean:
                    return (bool)data;
                default:
                    return null;
            }
        }
    }
}
