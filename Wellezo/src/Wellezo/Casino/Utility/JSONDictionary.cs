/*
 * Checkable dictionary that can start empty, from raw JSON text, or from an already parsed
 * dictionary, keeping the JSON text it came from in underlyingJson.
 */
namespace Wellezo.Casino.Utility
{
    using System.Collections.Generic;
    using LitJson;

    public class JSONDictionary : CheckableDictionary
    {
        private string underlyingJson;

        public JSONDictionary()
        {
        }

        /// <summary>
        /// Parses with LitJson: objects become JSONDictionary, arrays List&lt;object&gt;, numbers
        /// int, long or double as written, and null stays null. Text that is not a JSON object throws.
        /// </summary>
        public JSONDictionary(string json)
        {
            JSONDictionary parsed = FromJsonData(JsonMapper.ToObject(json)) as JSONDictionary;
            if (parsed == null)
            {
                throw new JsonException("Not a JSON object: " + json);
            }
            this.Init(parsed.data);
            this.underlyingJson = json;
        }

        public JSONDictionary(Dictionary<string, object> data)
        {
            this.Init(data);
        }

        public JSONDictionary GetDictionary(string key)
        {
            return this.GetChecked<JSONDictionary>(key, null);
        }

        public override string ToString()
        {
            return this.underlyingJson ?? this.ToJson();
        }

        private static object FromJsonData(JsonData json)
        {
            if (json == null)
            {
                return null;
            }
            if (json.IsObject)
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (string key in json.Keys)
                {
                    values[key] = FromJsonData(json[key]);
                }
                return new JSONDictionary(values);
            }
            if (json.IsArray)
            {
                List<object> items = new List<object>(json.Count);
                for (int i = 0; i < json.Count; i++)
                {
                    items.Add(FromJsonData(json[i]));
                }
                return items;
            }
            if (json.IsString)
            {
                return (string)json;
            }
            if (json.IsInt)
            {
                return (int)json;
            }
            if (json.IsLong)
            {
                return (long)json;
            }
            if (json.IsDouble)
            {
                return (double)json;
            }
            return (bool)json;
        }
    }
}
