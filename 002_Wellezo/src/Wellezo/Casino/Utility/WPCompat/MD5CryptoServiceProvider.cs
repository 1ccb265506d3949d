/*
 * MD5 subclass whose constructor declares a 128-bit, that is 16-byte, hash size.
 */
namespace Wellezo.Casino.Utility.WPCompat
{
    using System.Security.Cryptography;

    public class MD5CryptoServiceProvider : MD5
    {
        public MD5CryptoServiceProvider()
        {
            this.HashSizeValue = 128;
        }
    }
}
