/*
 * Generic array of a length fixed at construction, with a public offset and a write-only indexer.
 */
namespace Wellezo.Casino.Utility
{
    public class ShiftableArray<T>
    {
        public int offset;

        private T[] data;

        public ShiftableArray(int dataLength)
        {
        }

        public T this[int index]
        {
            set
            {
            }
        }
    }
}
