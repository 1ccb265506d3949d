/*
 * Serialized table, loaded as a ScriptableObject singleton, that maps a prefab name to a list of
 * named variants. The string indexer scans the mappings in order and returns the first match or
 * null. A Mapping then picks a variant by position or by key; a key it does not hold gives the
 * first variant, treated as the default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Wellezo.Casino.Config
{
    public partial class PrefabVariantConfig : ScriptableObjectSingleton<PrefabVariantConfig>
    {
        // Asset assumes that 1st variant is 'default' variant

        public const string SettingsFilename = "PrefabVariantConfig.asset";
        public const string SettingsPath = "Games/Poker/Resources";

        [SerializeField]
        List<Mapping> mappings;

        public Mapping this[string prefabName]
        {
            get
            {
                // Linear scan where the first match wins; later mappings with the same name are
                // never returned.
                foreach (Mapping mapping in mappings)
                {
                    if (mapping.name == prefabName)
                    {
                        return mapping;
                    }
                }

                return null;
            }
        }

        [Serializable]
        public partial class Variant
        {
            [SerializeField]
            string key;

            [SerializeField]
            string prefabName;

            public Variant(string key, string prefabName)
            {
                this.key = key;
                this.prefabName = prefabName;
            }

            public string name
            {
                get { return key; }
            }
        }

        [Serializable]
        public partial class Mapping
        {
            [SerializeField]
            string prefabName;

            [SerializeField]
            Variant[] variants;

            Variant defaultVariant;

            public string name
            {
                get { return prefabName; }
            }

            public Variant this[int index]
            {
                // No bounds check of its own: an index outside the array throws
                // IndexOutOfRangeException.
                get { return variants[index]; }
            }

            public Variant this[string name]
            {
                get
                {
                    // Keys compare with ordinal string equality. With no match the first variant
                    // comes back, and an empty variants array throws IndexOutOfRangeException
                    // instead.
                    foreach (Variant variant in variants)
                    {
                        if (variant.name == name)
                        {
                            return variant;
                        }
                    }

                    // if variant doesn't exist, return 'Default' variant
                    return variants[0];
                }
            }
        }
    }
}
