/*
 * Keyed storage of JSON-serializable values in files under a base path; the factory rebuilds a
 * value from its stored text.
 */
namespace Wellezo.Casino.Utility
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Wellezo.Casino;

    public abstract class TypedFileStorage<K, V> : ITypedStorage<K, V> where V : IJsonSerializable
    {
        private readonly string basePath;

        private readonly Func<string, V> factory;

        public TypedFileStorage(string path, Func<string, V> factory)
        {
            this.basePath = path;
            this.factory = factory;
        }

        /// <summary>
        /// The value stored under key, rebuilt by the factory; default when nothing is stored.
        /// </summary>
        public V Get(K key)
        {
            string file = this.FilePath(key);
            return File.Exists(file) ? this.factory(File.ReadAllText(file)) : default(V);
        }

        public void Set(K key, V value)
        {
            Directory.CreateDirectory(this.basePath);
            string json = new CheckableDictionary(new Dictionary<string, object>(value.ToDictionary())).ToJson();
            File.WriteAllText(this.FilePath(key), json);
        }

        private string FilePath(K key)
        {
            return Path.Combine(this.basePath, key.ToString());
        }
    }
}
