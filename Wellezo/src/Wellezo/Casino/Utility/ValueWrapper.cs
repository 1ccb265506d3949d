/*
 * Holds one value of type T, settable only by the class or its subclasses.
 */
namespace Wellezo.Casino.Utility
{
    public class ValueWrapper<T>
    {
        public ValueWrapper()
        {
        }

        public ValueWrapper(T rawValue)
        {
        }

        public T rawValue { get; protected set; }
    }
}
