/*
 * A poolable popup with a background sprite and an xp label, configured with fade-in, show and
 * fade-out durations in seconds and an upward distance. Its State enum names the phases fade in,
 * show, fade out, clean up and idle.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class XpPopup : Behavior, IPoolable
	{
		public UISprite backgroundSprite;
		public UILabel xpLabel;
		public float fadeInSeconds;
		public float showSeconds;
		public float fadeOutSeconds;
		public float distanceUp;
        
		private Transform cachedTransform;
		private float stateTime;
		private State currentState;
		private bool m_isInPrefabPool = true;

		public enum State
		{
			FadeInState,
			ShowState,
			FadeOutState,
			CleanUpState,
			Idle
		}

		/// <summary>
		/// Starts true, and the private setter can only change it to false; any later attempt to
		/// set it to true is ignored.
		/// </summary>
		public bool isInPrefabPool
		{
			get { return m_isInPrefabPool; }
			private set
			{
				if (m_isInPrefabPool != value)
				{
					if (!value)
						m_isInPrefabPool = false;
				}
			}
		}
        
		public void OnRetrievedFromPool()
		{
		}

		public void OnReturnedToPool()
		{
		}

		private void Awake ()
		{
		}

		private void Update ()
		{
		}

		private void FadeInPopup()
		{
		}

		private void ShowPopup()
		{
		}

		private void FadeOutPopup()
		{
		}
	}
}
