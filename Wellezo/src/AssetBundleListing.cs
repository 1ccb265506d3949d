/*
 * Asset bundle description stored as a ScriptableObject: it lists named entries, each mapping
 * platform names to the asset used there, with flags for gathering dependencies and compression.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class AssetBundleEntry
{
    public string name;
    
    public List<PlatformAssetPair> platformToAsset;
    
    public void Add (UnityEngine.Object obj, string platform)
    {
        // The list is created lazily, since a serialized entry may hold it as null; Add appends
        // without checking for a platform already present.
        if (platformToAsset == null)
        {
            platformToAsset = new List<PlatformAssetPair>();
        }
        PlatformAssetPair pap = new PlatformAssetPair();
        pap.platform = platform;
        pap.asset = obj;
        platformToAsset.Add(pap);
    }
}

[Serializable]
public class PlatformAssetPair
{
    public string platform;
    
    public UnityEngine.Object asset;
}

public class AssetBundleListing : ScriptableObject
{
    public bool gatherDependencies;
    
    public bool compressed;

    public List<AssetBundleEntry> assets;
}
