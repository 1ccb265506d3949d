/*
 * Binary serialization helper that shares one static BinaryFormatter across all calls.
 */
namespace Wellezo.Casino.Utility
{
    using System.Runtime.Serialization.Formatters.Binary;
    using Wellezo.Casino;

    public class Serialization
    {
        private static BinaryFormatter binaryFormatter;

        public Serialization()
        {
        }
    }
}
