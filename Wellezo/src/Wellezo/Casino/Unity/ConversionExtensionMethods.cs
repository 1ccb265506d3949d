/*
 * Static holder for conversion constants: hex base 16, a six-character hex string length, and a
 * color multiplier.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity
{
    public static class ConversionExtensionMethods
    {
        private const int Hexidecimal = 16;
		private const int HexStringLength = 6;
		private const float ColorMultiplier = 0.00392f;
    }
}
