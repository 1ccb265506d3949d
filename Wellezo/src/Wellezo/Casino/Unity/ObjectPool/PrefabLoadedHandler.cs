using UnityEngine;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.ObjectPool
{
    /// <summary>
    /// Caled by OnPrefabLoaded only when GameObject is found in DiskCache
    /// </summary>
    public delegate void PrefabLoadedHandler (GameObject prefab);
}
