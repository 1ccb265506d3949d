using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino.Performance;
using Wellezo.Casino.Unity.Transition;
using Wellezo.Core.Util;
using Countly = Wellezo.Analytics.Countly;
using Asset = Wellezo.Casino.Unity.Asset;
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
		public void Awake()
		{
			
		}

		/// <summary>
		/// OnDestroy function that unhooks delegate
		/// </summary>
		public void OnDestroy()
		{
	
		}

		/// <summary>
		/// Preload the asset for a target level to get better experience
		/// </summary>
		/// <param name='sceneName'>
		/// Scene name.
		/// </param>
		public void PreloadLevel(string sceneName)
		{
			
		}

		/// <summary>
		/// Called when screen load is finished
		/// </summary>
		private void OnScreenLoadedHandler()
		{
			
		}

		/// <summary>
		/// Reads the screen load count from storage.
		/// </summary>
		/// <param name="screenId">Screen identifier.</param>
		private void ReadScreenLoadCountFromStorage(string screenId)
		{

		}

		/// <summary>
		/// Instance from outside of screenmanager to set loading screen
		/// </summary>
		/// <param name="newLoadingScreen">The new loading screen.</param>
		public void SetLoadingScreenObject(GameObject newLoadingScreen)
		{
			
		}
		
		/// <summary>
		/// Record the start time of the inprogress transition.
		/// </summary>
		private void ActiveTransitionToScreenStarted()
		{
			
		}

		/// <summary>
		/// Record the completion of the active transition.
		/// </summary>
		private void ActiveTransitionToScreenCompleted()
		{
			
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
			
		}

		/// <summary>
		/// Requests the screen to go back to the previous screen we were on
		/// </summary>
		public void RequestPreviousScreen()
		{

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
			
		}

		/// <summary>
		/// Cancels an ongoing screen load operation by resetting this class to it's initialized/spawned state
		/// </summary>
		public void CancelScreenLoad()
		{
			
		}

		public void ForceShowLoadingScreen()
		{
			
		}

		public void ForceHideLoadingScreen()
		{
		}
	}
}
