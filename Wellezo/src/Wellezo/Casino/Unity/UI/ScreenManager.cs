using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Config;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Unity.Transition;
using Wellezo.Core.Util;
using THREADTYPE = System.Threading.ThreadPriority;

#if UNITY_WP8
using Task = System.Threading.Tasks.Task;
#else
using Task = System.Threading.Thread;
#endif

namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// Class that manages screen display for Modular
	/// </summary>
	public class ScreenManager : BehaviorSingleton<ScreenManager>
	{
		private const string ScreenManagerChannel = "ScreenManager";
		private const string ScreenLoadPrefix = "screenload.";

		/// <summary>
		/// delegate method definition for om screen load event
		/// </summary>
		/// <param name='screenName'>
		/// Screen name.
		/// </param>
		public delegate void ScreenLoad(string screenName);
		
		/// <summary>
		/// OnScreenLoad event handler
		/// </summary>
		public event ScreenLoad OnScreenLoaded;

		/// <summary>
		/// delegate method definition for screen transition event
		/// </summary>
		/// <param name='fromScreen'>
		/// From screen.
		/// </param>
		/// <param name='toScreen'>
		/// To screen.
		/// </param>
		public delegate void ScreenTransition(string fromScreen, string toScreen);

		/// <summary>
		/// OnScreenTransition event handler
		/// </summary>
		public event ScreenTransition onScreenTransition;

		/// <summary>
		/// delegate method definition for the active screen change event
		/// </summary>
		/// <param name='currentScreenNames'>
		/// Names of the screens now active.
		/// </param>
		/// <param name='screenStack'>
		/// The screens visited, the latest first.
		/// </param>
		public delegate void ActiveScreenChangedHandler(string[] currentScreenNames, List<string> screenStack);

		/// <summary>
		/// Raised when a screen has loaded and become the active screen
		/// </summary>
		public event ActiveScreenChangedHandler ActiveScreenChanged;

		private Dictionary <string, Type> types = new Dictionary<string, Type>(32);
		private IScreen incomingScreen;
		private string incomingScreenName;
		private IScreen outgoingScreen;
		private string lastRequestedScreen;
		private GameObject incomingScreenObject;
		private bool isBackTransition;
		private AsyncOperation asyncOperation;
		private string asyncScreen;
		private int activeTransitionToScreenCount;
		private bool didLogBootstrapTime;
		private ManualMarker currentScreenMarker;
		private HashSet<Transition.Transition> transitionsToFinish = new HashSet<Transition.Transition>();
		private Stack<string> screenHistory = new Stack<string>();
		private Dictionary <string, long> screenLoadCount = new Dictionary<string, long>();

		/// <summary>
		/// Gets the toScreen.
		/// </summary>
		/// <value>
		/// The toScreen.
		/// </value>
		public string toScreen
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the fromScreen.
		/// </summary>
		/// <value>
		/// The fromScreen.
		/// </value>
		public string fromScreen
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ScreenManager"/> is screen loading.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is screen loading; otherwise, <c>false</c>.
		/// </value>
		public bool isScreenLoading
		{
			get;
			private set;
		}

		[SerializeField]
		private GameObject loadingScreen;

		/// <summary>
		/// Monobehavior awake
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			DontDestroyOnLoad(gameObject);
			foreach (Type type in GetType().Assembly.GetTypes())
			{
				ScreenNameAttribute screenName = (ScreenNameAttribute)Attribute.GetCustomAttribute(type, typeof(ScreenNameAttribute), false);
				if (screenName != null && typeof(IScreen).IsAssignableFrom(type) && !type.IsAbstract)
				{
					types[screenName.name] = type;
				}
			}
		}

		/// <summary>
		/// OnDestroy function that unhooks delegate
		/// </summary>
		public void OnDestroy()
		{
			OnScreenLoaded = null;
			onScreenTransition = null;
			ActiveScreenChanged = null;
			if (incomingScreen != null)
			{
				incomingScreen.ScreenLoaded -= OnIncomingScreenLoaded;
				incomingScreen.ScreenLoadCanceled -= OnIncomingScreenLoadCanceled;
			}
		}

		/// <summary>
		/// Preload the asset for a target level to get better experience
		/// </summary>
		/// <param name='sceneName'>
		/// Scene name.
		/// </param>
		public void PreloadLevel(string sceneName)
		{
			asyncScreen = sceneName;
			asyncOperation = Application.LoadLevelAdditiveAsync(sceneName);
		}

		/// <summary>
		/// Called when screen load is finished
		/// </summary>
		private void OnScreenLoadedHandler()
		{
			isScreenLoading = false;
			if (incomingScreen != null)
			{
				incomingScreen.ScreenLoaded -= OnIncomingScreenLoaded;
				incomingScreen.ScreenLoadCanceled -= OnIncomingScreenLoadCanceled;
				incomingScreen.currentScreenState = ScreenState.ACTIVE;
				incomingScreen.DoTransitionOn();
			}
			if (outgoingScreen != null && outgoingScreen != incomingScreen)
			{
				outgoingScreen.currentScreenState = ScreenState.INACTIVE;
			}
			outgoingScreen = incomingScreen;
			incomingScreen = null;

			if (currentScreenMarker != null)
			{
				currentScreenMarker.End(ScreenLoadPrefix + incomingScreenName);
				Log.Info(LogUtil.ChannelMessage(ScreenManagerChannel, "{0} loaded in {1} ms", incomingScreenName, currentScreenMarker.MarkerData.ellapsedMilliseconds));
				currentScreenMarker = null;
			}
			ReadScreenLoadCountFromStorage(incomingScreenName);
			screenLoadCount[incomingScreenName]++;
			LocalStorage.instance.SetInt(ScreenLoadPrefix + incomingScreenName, (int)screenLoadCount[incomingScreenName]);

			ForceHideLoadingScreen();
			ActiveTransitionToScreenCompleted();

			if (OnScreenLoaded != null)
			{
				OnScreenLoaded(incomingScreenName);
			}
			if (ActiveScreenChanged != null)
			{
				ActiveScreenChanged(new string[] { incomingScreenName }, new List<string>(screenHistory));
			}

			// A screen asked for while this one loaded is loaded now.
			if (lastRequestedScreen != null && lastRequestedScreen != incomingScreenName)
			{
				RequestScreenAsync(lastRequestedScreen);
			}
		}

		private void OnIncomingScreenLoaded(IScreen screen)
		{
			OnScreenLoadedHandler();
		}

		private void OnIncomingScreenLoadCanceled(IScreen screen)
		{
			CancelScreenLoad();
		}

		/// <summary>
		/// Reads the screen load count from storage.
		/// </summary>
		/// <param name="screenId">Screen identifier.</param>
		private void ReadScreenLoadCountFromStorage(string screenId)
		{
			if (!screenLoadCount.ContainsKey(screenId))
			{
				screenLoadCount[screenId] = LocalStorage.instance.GetInt(ScreenLoadPrefix + screenId, 0);
			}
		}

		/// <summary>
		/// Instance from outside of screenmanager to set loading screen
		/// </summary>
		/// <param name="newLoadingScreen">The new loading screen.</param>
		public void SetLoadingScreenObject(GameObject newLoadingScreen)
		{
			loadingScreen = newLoadingScreen;
		}
		
		/// <summary>
		/// Record the start time of the inprogress transition.
		/// </summary>
		private void ActiveTransitionToScreenStarted()
		{
			activeTransitionToScreenCount++;
		}

		/// <summary>
		/// Record the completion of the active transition.
		/// </summary>
		private void ActiveTransitionToScreenCompleted()
		{
			if (activeTransitionToScreenCount > 0)
			{
				activeTransitionToScreenCount--;
			}
		}

		/// <summary>
		/// The screen of the given name that is in the scene, or null.
		/// </summary>
		/// <param name='screenName'>
		/// Screen name.
		/// </param>
		public IScreen GetScreen(string screenName)
		{
			foreach (IScreen screen in FindObjectsOfType<IScreen>())
			{
				ScreenNameAttribute attribute = (ScreenNameAttribute)Attribute.GetCustomAttribute(screen.GetType(), typeof(ScreenNameAttribute), false);
				if (attribute != null && attribute.name == screenName)
				{
					return screen;
				}
			}
			return null;
		}

		/// <summary>
		/// Loads the requested scene unless it is the current one, then finds the screen object
		/// of the scene, giving it the screen component its name maps to, and loads the screen.
		/// </summary>
		private IEnumerator LoadScreen(string screenId, string sceneName)
		{
			if (Application.loadedLevelName != sceneName)
			{
				if (asyncScreen == sceneName && asyncOperation != null)
				{
					asyncScreen = null;
				}
				else
				{
					asyncOperation = Application.LoadLevelAsync(sceneName);
				}
				while (!asyncOperation.isDone)
				{
					yield return null;
				}
				asyncOperation = null;
			}

			incomingScreenObject = GameObject.Find(screenId);
			if (incomingScreenObject == null)
			{
				incomingScreenObject = new GameObject(screenId);
			}
			incomingScreen = incomingScreenObject.GetComponent<IScreen>();
			if (incomingScreen == null)
			{
				Type screenType;
				if (!types.TryGetValue(screenId, out screenType))
				{
					Log.Error(LogUtil.ChannelMessage(ScreenManagerChannel, "No screen type is named {0}", screenId));
					CancelScreenLoad();
					yield break;
				}
				incomingScreen = (IScreen)incomingScreenObject.AddComponent(screenType);
			}
			incomingScreen.currentScreenState = ScreenState.LOADING;
			yield return StartCoroutine(incomingScreen.Load(incomingScreenObject, OnIncomingScreenLoaded, OnIncomingScreenLoadCanceled));
		}


		/// <summary>
		/// Requests the screen to be changed to a given screen asynchronously
		/// </summary>
		/// <param name='screenId'>
		/// Screen identifier.
		/// </param>
		/// <param name='forceRoute'>
		/// If true, ignore a request made to switch to the screen we're currently on.
		/// </param>
		public void RequestScreenAsync(string screenId, bool forceRoute = false)
		{
			RequestScreenAsync(screenId, screenId, forceRoute);
		}

		/// <summary>
		/// Requests the screen to be changed to a given screen asynchronously
		/// </summary>
		/// <param name='screenId'>
		/// Screen identifier.
		/// </param>
		/// <param name='sceneName'>
		/// Scene name to check the current scene against. If the given scenen is already loaded, 
		/// then we'll skip loading the level, and instead load the screen on the current scene
		/// </param>
		/// <param name='forceRoute'>
		/// If true, ignore a request made to switch to the screen we're currently on.
		/// </param>
		public void RequestScreenAsync(string screenId, string sceneName, bool forceRoute = false)
		{
			lastRequestedScreen = screenId;
			if (isScreenLoading)
			{
				// Loaded once the screen on its way is in.
				return;
			}
			if (!forceRoute && screenId == toScreen)
			{
				return;
			}
			Log.Info(LogUtil.ChannelMessage(ScreenManagerChannel, "Requesting screen {0}", screenId));
			isScreenLoading = true;
			fromScreen = toScreen;
			toScreen = screenId;
			incomingScreenName = screenId;
			if (!isBackTransition && fromScreen != null)
			{
				screenHistory.Push(fromScreen);
			}
			isBackTransition = false;
			currentScreenMarker = ManualMarker.Create(ScreenLoadPrefix + screenId);
			ActiveTransitionToScreenStarted();
			if (onScreenTransition != null)
			{
				onScreenTransition(fromScreen, toScreen);
			}
			if (outgoingScreen != null)
			{
				outgoingScreen.DoTransitionOff();
			}
			ForceShowLoadingScreen();
			StartCoroutine(LoadScreen(screenId, sceneName));
		}

		/// <summary>
		/// Requests the screen to go back to the previous screen we were on
		/// </summary>
		public void RequestPreviousScreen()
		{
			if (isScreenLoading || screenHistory.Count == 0)
			{
				return;
			}
			isBackTransition = true;
			RequestScreenAsync(screenHistory.Pop());
		}


		/// <summary>
		/// Registers a transition that needs to be finished before we finish
		/// the current screen load operation
		/// </summary>
		/// <param name='transition'>
		/// The transition that needs to finish before the screen load can complete.
		/// </param>
		public void RegisterTransitionToFinish(Transition.Transition transition)
		{
			transitionsToFinish.Add(transition);
		}

		/// <summary>
		/// Unregisters a transition that needs to be finished before we finish
		/// the current screen load operation
		/// </summary>
		/// <param name='transition'>
		/// The transition that no longer needs to finish before the screen load can complete.
		/// </param>
		public void UnregisterTransitionToFinish(Transition.Transition transition)
		{
			transitionsToFinish.Remove(transition);
		}

		/// <summary>
		/// Cancels an ongoing screen load operation by resetting this class to it's initialized/spawned state
		/// </summary>
		public void CancelScreenLoad()
		{
			StopAllCoroutines();
			if (incomingScreen != null)
			{
				incomingScreen.ScreenLoaded -= OnIncomingScreenLoaded;
				incomingScreen.ScreenLoadCanceled -= OnIncomingScreenLoadCanceled;
			}
			incomingScreen = null;
			incomingScreenObject = null;
			incomingScreenName = null;
			lastRequestedScreen = null;
			asyncOperation = null;
			asyncScreen = null;
			isScreenLoading = false;
			isBackTransition = false;
			currentScreenMarker = null;
			activeTransitionToScreenCount = 0;
			transitionsToFinish.Clear();
			toScreen = fromScreen;
			ForceHideLoadingScreen();
		}

		public void ForceShowLoadingScreen()
		{
			if (loadingScreen != null)
			{
				loadingScreen.SetActive(true);
			}
		}

		public void ForceHideLoadingScreen()
		{
			if (loadingScreen != null)
			{
				loadingScreen.SetActive(false);
			}
		}
	}
}
