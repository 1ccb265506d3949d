/*
 * Checkable dictionary that can start empty, from raw JSON text, or from an already parsed
 * dictionary, keeping the JSON text it came from in underlyingJson.
 */
namespace Wellezo.Casino.Utility
{
    using System.Collections.Generic;

    public class JSONDictionary : CheckableDictionary
    {
        private string underlyingJson;

        public JSONDictionary()
        {
        }

        public JSONDictionary(string json)
        {
        }

        public JSONDictionary(Dictionary<string, object> data)
        {
        }
    }
}
