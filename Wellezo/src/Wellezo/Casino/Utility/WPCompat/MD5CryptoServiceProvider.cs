/*
 * MD5 subclass whose constructor declares a 128-bit, that is 16-byte, hash size.
 */
namespace Wellezo.Casino.Utility.WPCompat
{
    using System.Security.Cryptography;

    public class MD5CryptoServiceProvider : MD5
    {
        /// <summary>
        /// Every hashing step is forwarded to this platform MD5 instance, which holds the running
        /// state.
        /// </summary>
        private readonly MD5 platformMd5 = MD5.Create();

        public MD5CryptoServiceProvider()
        {
            this.HashSizeValue = 128;
        }

        public override void Initialize()
        {
            this.platformMd5.Initialize();
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            // A null output buffer means the block is only absorbed, not copied out.
            this.platformMd5.TransformBlock(array, ibStart, cbSize, null, 0);
        }

        protected override byte[] HashFinal()
        {
            // An empty final block completes the hash over all earlier blocks, so Hash is then
            // readable.
            this.platformMd5.TransformFinalBlock(new byte[0], 0, 0);
            return this.platformMd5.Hash;
        }
    }
}
