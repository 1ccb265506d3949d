/*
 * A component that Unity always pairs with a PrefabLoaderDependency on the same object, since
 * RequireComponent adds one if it is missing; it keeps a list of cached data dictionaries, flags
 * for loader completion and for an update in progress, a cache strategy and a table of key name
 * pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity
{
	[RequireComponent(typeof(PrefabLoaderDependency))]
	public class PrefabLoaderDataBindingCache : Behavior
	{
		public enum CacheStrategy
		{
			OnlyKeepMostRecent,
			OnlyKeepFirst,
			BroadcastAllOldestFirst,
			BroadcastAllNewestFirst
		}

		/// <summary>
		/// Serializable so Unity saves the keyMapping pairs with the component and shows them for
		/// editing.
		/// </summary>
		[Serializable]
		public class KeyMap
		{
			public string originalKeyName;

			public string rebroadcastedKeyName;
		}

		public KeyMap[] keyMapping;

		public CacheStrategy cacheStrategy;

		private bool isPrefabLoaderFinished;

		private bool isUpdatingChildren;

		private PrefabLoaderDependency prefabLoader;

		private List<CheckableDictionary> cachedDataDictionaries;

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
		}

		private void OnPrefabLoaded(GameObject prefabInstance)
		{
		}

		private void OnAllPrefabsLoaded()
		{
		}

		private void UpdateChildren(CheckableDictionary updateDictionary)
		{
		}

		private void UpdateGameObject(GameObject broadcastRoot, CheckableDictionary updateDictionary)
		{
		}
	}
}
