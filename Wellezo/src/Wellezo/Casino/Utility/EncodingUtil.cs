using System.Text;

namespace Wellezo.Casino.Utility
{
    /// <summary>
    /// Text encoding of the bytes that go to and come from the web back end (UTF-8).
    /// </summary>
    public static class EncodingUtil
    {
        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
