using LitJson;
using UnityEngine;

namespace Wellezo.Casino.Utility
{
    /// <summary>
    /// Writes request data as JSON, escaped to travel as a URL parameter value.
    /// </summary>
    public static class WEBUTF8
    {
        public static string dataToJson(object data)
        {
            // A bare value (a command name, a number) is valid JSON here too.
            JsonWriter writer = new JsonWriter();
            writer.Validate = false;
            JsonMapper.ToJson(data, writer);
            return WWW.EscapeURL(writer.ToString());
        }
    }
}
