/*
 * Generic store that gets and sets values of type V under keys of type K.
 */
namespace Wellezo.Casino.Utility
{
    public interface ITypedStorage<K, V>
    {
        V Get(K key);
        void Set(K key, V value);
    }
}
