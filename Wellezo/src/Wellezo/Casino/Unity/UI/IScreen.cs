using System.Collections;

using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public abstract class IScreen : MonoBehaviour
	{
		/// <summary>
		/// On load canceled.
		/// </summary>
		private ScreenLoadCanceledHandler screenLoadCanceled;

		/// <summary>
		/// The screen loaded handler.
		/// </summary>
		private OnScreenLoadedHandler screenLoaded;

		/// <summary>
		/// The load failed.
		/// </summary>
		private bool hasLoadFailed = false;

		/// <summary>
		/// Where the screen is: loading, active or inactive; set by the screen manager.
		/// </summary>
		public ScreenState currentScreenState = ScreenState.INACTIVE;

		/// <summary>
		/// Event triggered when load canceled
		/// is true.
		/// </summary>
		public event ScreenLoadCanceledHandler ScreenLoadCanceled
		{
			add
			{
				screenLoadCanceled += value;
			}
			
			remove
			{
				screenLoadCanceled -= value;
			}
		}
		
		/// <summary>
		/// Event called when a screen has loaded.
		/// </summary>
		public event OnScreenLoadedHandler ScreenLoaded
		{
			add
			{
				screenLoaded += value;
			}
			
			remove
			{
				screenLoaded -= value;
			}
		}

		/// <summary>
		/// Determines whether this instance is load failure.
		/// </summary>
		/// <value><c>true</c> if this instance is load failure; otherwise, <c>false</c>.</value>
		public bool loadFailed
		{
			set
			{
				hasLoadFailed = value;
			}
		}

		/// <summary>
		/// Load the specified screenObject.
		/// </summary>
		/// <param name="screenObject">Screen object.</param>
		/// <param name="screenLoaded">Screen loaded.</param>
		public abstract IEnumerator Load(GameObject screenObject, OnScreenLoadedHandler screenLoaded);

		/// <summary>
		/// Load the specified screenObject.
		/// </summary>
		/// <param name="screenObject">Screen object.</param>
		/// <param name="screenLoaded">Screen loaded.</param>
		/// <param name="screenLoadCanceled">Screen load canceled.</param>
		public abstract IEnumerator Load(GameObject screenObject, OnScreenLoadedHandler screenLoaded, ScreenLoadCanceledHandler screenLoadCanceled);

		/// <summary>
		/// Dos the transition on.
		/// </summary>
		public abstract void DoTransitionOn();

		/// <summary>
		/// Dos the transition off.
		/// </summary>
		public abstract void DoTransitionOff();

		/// <summary>
		/// Done the transitioning on.
		/// </summary>
		public abstract void OnDoneTransitioningOn();

		/// <summary>
		/// Raises the done transitioning off event.
		/// </summary>
		public abstract void OnDoneTransitioningOff();

		/// <summary>
		/// The screen's root view: the object the screen sits on.
		/// </summary>
		public GameObject GetRootView()
		{
			return gameObject;
		}

		/// <summary>
		/// Notifies that the screen has loaded.
		/// </summary>
		protected void NotifyScreenLoaded()
		{
			// Return if load failed
			if (hasLoadFailed == true)
			{
				return;
			}

			if (screenLoaded != null)
			{
				screenLoaded(this);
			}
		}

		/// <summary>
		/// Notifies that the load has been cancelled.
		/// </summary>
		protected void NotifyScreenLoadCanceled()
		{
			// Return if load failed
			if (hasLoadFailed == true)
			{
				return;
			}

			if (screenLoadCanceled != null)
			{
				screenLoadCanceled(this);
			}
		}
	}
}
