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
            return WWW.EscapeURL(JsonMapper.ToJson(data));
        }
    }
}
