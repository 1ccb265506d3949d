using Wellezo.Casino.Performance;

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

		private int screenIndependentPrefabsLeftToLoad;

		// Instrumentation
		private ManualMarker prefabTimer;

		private ManualMarker featureTimer;

		private ManualMarker independentPrefabTimer;

		protected bool hasBeenDestroyed;

		private static bool areScreenIndependentPrefabsLoaded { get; set; }

		private bool isScreenLoading;

		// Use this for initialization
		public virtual void Awake()
		{
		}

		public void OnEnable()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		public override void DoTransitionOn()
		{
		}

		public override void DoTransitionOff()
		{
		}

		public override void OnDoneTransitioningOn()
		{
		}

		public override void OnDoneTransitioningOff()
		{
		}

		private void StartTimer(string nameFormat, ref ManualMarker marker)
		{
		}

		private void OnFeaturesLoadedHandler()
		{
		}

		private void OnFeaturesFailedToLoad()
		{
		}

		private void OnPrefabsLoadedHandler()
		{
		}

		private void AddPrefabs()
		{
		}

		private void LoadFeatures()
		{
		}

		private void LoadScreenIndependentPrefabs()
		{
		}

		private void ScreenIndependentPrefabLoaded(string assetName, UnityEngine.Object asset)
		{
		}

		private void LogScreenLoad(ManualMarker manualMarker)
		{
		}
	}
}
