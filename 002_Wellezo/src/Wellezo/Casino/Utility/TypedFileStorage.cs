/*
 * Keyed storage of JSON-serializable values in files under a base path; the factory rebuilds a
 * value from its stored text.
 */
namespace Wellezo.Casino.Utility
{
    using System;
    using Wellezo.Casino;

    public abstract class TypedFileStorage<K, V> : ITypedStorage<K, V> where V : IJsonSerializable
    {
        private readonly string basePath;

        private readonly Func<string, V> factory;

        public TypedFileStorage(string path, Func<string, V> factory)
        {
        }

        public void Set(K key, V value)
        {
        }
    }
}
