/*
 * Loads a screen in three parts and reports when all of them are done. Load registers the caller's
 * handlers on ScreenLoaded and ScreenLoadCanceled, loads the prefabs shared by all screens once
 * per process, then loads the features, and only after the features the screen's own prefabs. It
 * then yields frame by frame until all three flags are set or a feature failure ends the load.
 * Each part is timed with a ManualMarker and its duration logged, and OnDestroy takes the caller's
 * handlers back off the events.
 */
using System.Collections;
using Wellezo.Casino.Performance;
using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.UI
{
	public class CasinoScreen : IScreen
	{
		private UnityEngine.GameObject screenObject;

		private bool areFeaturesLoaded;

		private bool arePrefabsLoaded;

		private OnScreenLoadedHandler screenLoadedDelegate;

		private ScreenLoadCanceledHandler screenLoadCanceledDelegate;

		private ScreenPrefabDependencies prefabDependencies;

		private ScreenFeatureDependencies featureDependencies;

		/// <summary>
		/// Counts down as each shared prefab is handled; at zero the shared flag is set.
		/// </summary>
		private int screenIndependentPrefabsLeftToLoad;

		// Instrumentation
		private ManualMarker prefabTimer;

		private ManualMarker featureTimer;

		private ManualMarker independentPrefabTimer;

		protected bool hasBeenDestroyed;

		/// <summary>
		/// Static, so once one screen has loaded the shared prefabs, later loads on any screen skip
		/// them.
		/// </summary>
		private static bool areScreenIndependentPrefabsLoaded { get; set; }

		/// <summary>
		/// True while Load is waiting; cleared by success or by a feature failure, either of which
		/// ends the wait.
		/// </summary>
		private bool isScreenLoading;

		// Use this for initialization
		public virtual void Awake()
		{
			prefabDependencies = GetComponent<ScreenPrefabDependencies>();
			featureDependencies = GetComponent<ScreenFeatureDependencies>();
		}

		public void OnEnable()
		{
			hasBeenDestroyed = false;
		}

		protected virtual void OnDestroy()
		{
			hasBeenDestroyed = true;
			// Removes the handlers Load added, so a destroyed screen leaves none of them on the
			// events.
			if (screenLoadedDelegate != null)
			{
				ScreenLoaded -= screenLoadedDelegate;
			}
			if (screenLoadCanceledDelegate != null)
			{
				ScreenLoadCanceled -= screenLoadCanceledDelegate;
			}
		}

		public override IEnumerator Load(UnityEngine.GameObject screenObject, OnScreenLoadedHandler screenLoaded)
		{
			return Load(screenObject, screenLoaded, null);
		}

		/// <summary>
		/// Loads the screen's features and prefabs, and the prefabs every screen shares, then tells
		/// screenLoaded; a required feature that fails cancels the load.
		/// </summary>
		public override IEnumerator Load(UnityEngine.GameObject screenObject, OnScreenLoadedHandler screenLoaded, ScreenLoadCanceledHandler screenLoadCanceled)
		{
			this.screenObject = screenObject;
			screenLoadedDelegate = screenLoaded;
			screenLoadCanceledDelegate = screenLoadCanceled;
			if (screenLoaded != null)
			{
				ScreenLoaded += screenLoaded;
			}
			if (screenLoadCanceled != null)
			{
				ScreenLoadCanceled += screenLoadCanceled;
			}
			isScreenLoading = true;
			areFeaturesLoaded = false;
			arePrefabsLoaded = false;
			loadFailed = false;

			// The shared prefabs load synchronously through Resources.Load, so their flag is
			// already set when this returns.
			LoadScreenIndependentPrefabs();
			// Without feature or prefab dependency components both flags are set synchronously
			// here, and the loop below never yields.
			LoadFeatures();
			while (isScreenLoading && !(areFeaturesLoaded && arePrefabsLoaded && areScreenIndependentPrefabsLoaded))
			{
				yield return null;
			}
			// On failure the cancel was already sent by OnFeaturesFailedToLoad; a destroyed screen
			// sends nothing.
			if (!isScreenLoading || hasBeenDestroyed)
			{
				yield break;
			}
			isScreenLoading = false;
			Log.Info(LogUtil.ChannelMessage(GetType().Name, "Screen loaded"));
			NotifyScreenLoaded();
			// Sent to every component on this object and its children that has a ScreenLoaded
			// method; no receiver is required.
			BroadcastMessage("ScreenLoaded", UnityEngine.SendMessageOptions.DontRequireReceiver);
		}

		public override void DoTransitionOn()
		{
			if (screenObject != null)
			{
				screenObject.SetActive(true);
			}
			OnDoneTransitioningOn();
		}

		public override void DoTransitionOff()
		{
			OnDoneTransitioningOff();
		}

		public override void OnDoneTransitioningOn()
		{
		}

		public override void OnDoneTransitioningOff()
		{
		}

		private void StartTimer(string nameFormat, ref ManualMarker marker)
		{
			// A subclass named MainScreen with the format "{0}.prefabs" gets a marker named
			// "MainScreen.prefabs".
			marker = ManualMarker.Create(string.Format(nameFormat, GetType().Name));
		}

		private void OnFeaturesLoadedHandler()
		{
			if (featureTimer != null)
			{
				featureTimer.End(null);
				LogScreenLoad(featureTimer);
			}
			areFeaturesLoaded = true;
			// The screen's own prefabs start only after its features are in.
			AddPrefabs();
		}

		private void OnFeaturesFailedToLoad()
		{
			// Clearing isScreenLoading first lets the waiting Load see the failure and stop
			// without reporting success.
			isScreenLoading = false;
			NotifyScreenLoadCanceled();
			loadFailed = true;
		}

		private void OnPrefabsLoadedHandler()
		{
			if (prefabTimer != null)
			{
				prefabTimer.End(null);
				LogScreenLoad(prefabTimer);
			}
			arePrefabsLoaded = true;
		}

		private void AddPrefabs()
		{
			if (prefabDependencies == null)
			{
				OnPrefabsLoadedHandler();
				return;
			}
			StartTimer("{0}.prefabs", ref prefabTimer);
			prefabDependencies.RegisterPrefabMarkerComponents();
			prefabDependencies.LoadPrefabs(OnPrefabsLoadedHandler);
		}

		private void LoadFeatures()
		{
			if (featureDependencies == null)
			{
				OnFeaturesLoadedHandler();
				return;
			}
			StartTimer("{0}.features", ref featureTimer);
			// The screen name these events pass is ignored.
			featureDependencies.OnFeaturesLoaded += delegate(string screenName) { OnFeaturesLoadedHandler(); };
			featureDependencies.OnFeaturesFailedToLoad += delegate(string screenName) { OnFeaturesFailedToLoad(); };
			featureDependencies.RegisterFeatureDependencies();
			featureDependencies.LoadFeatures();
		}

		/// <summary>
		/// Loads once, for all screens, the prefabs that the app's lever names.
		/// </summary>
		private void LoadScreenIndependentPrefabs()
		{
			if (areScreenIndependentPrefabsLoaded)
			{
				return;
			}
			IList prefabNames = CasinoApp.Instance.levers.Get<IList>(CasinoApp.ScreenIndependentPrefabsKey, null);
			// A missing lever gives null, which is treated like an empty list.
			screenIndependentPrefabsLeftToLoad = prefabNames == null ? 0 : prefabNames.Count;
			if (screenIndependentPrefabsLeftToLoad == 0)
			{
				areScreenIndependentPrefabsLoaded = true;
				return;
			}
			StartTimer("{0}.independentPrefabs", ref independentPrefabTimer);
			foreach (object prefabName in prefabNames)
			{
				string assetName = prefabName.ToString();
				ScreenIndependentPrefabLoaded(assetName, UnityEngine.Resources.Load(assetName, typeof(UnityEngine.GameObject)));
			}
		}

		private void ScreenIndependentPrefabLoaded(string assetName, UnityEngine.Object asset)
		{
			if (asset != null)
			{
				// The copy takes the asset's name and is kept across scene loads.
				UnityEngine.Object instance = UnityEngine.Object.Instantiate(asset);
				instance.name = assetName;
				UnityEngine.Object.DontDestroyOnLoad(instance);
			}
			else
			{
				Log.Warning(LogUtil.ChannelMessage(GetType().Name, "Screen independent prefab {0} did not load", assetName));
			}
			// Failed loads count too, so a missing asset cannot stall the screen: with three names
			// and one missing, the count goes 2, 1, 0 and the flag is set.
			screenIndependentPrefabsLeftToLoad--;
			if (screenIndependentPrefabsLeftToLoad <= 0)
			{
				independentPrefabTimer.End(null);
				LogScreenLoad(independentPrefabTimer);
				areScreenIndependentPrefabsLoaded = true;
			}
		}

		private void LogScreenLoad(ManualMarker manualMarker)
		{
			Log.Info(LogUtil.ChannelMessage(GetType().Name, "{0} took {1} ms", manualMarker.MarkerData.name, manualMarker.MarkerData.ellapsedMilliseconds));
		}
	}
}
