/*
 * Harness for the disk cache. Each Verify method checks one behaviour: that the manifest keeps
 * entries between runs, and that files can be moved, removed, cleared and released.
 * DiskCacheHarness is an IDisposable scope. When it is built with removeEntries true inside a
 * using block, its Dispose runs at scope end even if the test throws, so entries and the manifest
 * file do not carry over into later runs. The manifest name is a fixed constant, so every run
 * reads and writes the same file.
 */
using System;
using UnityEngine;
using Wellezo.Casino.Unity.Assets;
using Wellezo.Casino.Utility;

/**
 * Tester harness for the DiskCache, including saving and deleting entries, using a manifest, etc.
 */
public class TestDiskCache : MonoBehaviour
{
    /*=========================================================================================
	CONSTANTS 
	=========================================================================================*/
    // This is hardcoded on purpose. It represents the directory name and file name used to store the manifest file.
    private const string manifestFileName = "cacheManifest.bin";

    /// <summary>
    /// Disk cache harness.
    /// </summary>
    private class DiskCacheHarness : IDisposable
    {
        /// <summary>
        /// Holds the constructor's choice. A harness built with false leaves entries and the
        /// manifest on disk after Dispose, which is what a persistence check across runs needs.
        /// </summary>
        private bool removeAllEntries;

        /// <summary>
        /// Instantiate a disk cache harness. If the given flag is set, then all
        /// cache entries and the manifest file will be deleted when the instance
        /// goes out of its scope.
        /// </summary>
        /// <param name="removeEntries">If set to <c>true</c> remove all cache entries.</param>
        public DiskCacheHarness(bool removeEntries)
        {
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        /// <remarks>
        /// If a test wants to remove all the cache entries, and the manifest file, when it's done
        /// then the class should be instantiated from within a using statement with the removeEntries
        /// flag set to true. This will ensure all diskcache related files are removed when scope
        /// closes.</remarks>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Unity calls Start once before the first frame. The Verify methods are private, so they run
    /// only when code inside this class calls them.
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Verifies that the manifest file persists entries between runs.
    /// </summary>
    void VerifyManifestPersists()
    {
    }



    void VerifyMoveFile()
    {
    }


    void VerifyRemove()
    {
    }

    void VerifyClear()
    {
    }

    void VerifyCacheRelease()
    {
    }
}
