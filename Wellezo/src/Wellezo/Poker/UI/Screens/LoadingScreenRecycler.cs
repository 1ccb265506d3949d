/*
 * A poolable component that, in Awake, subscribes OnHidden to the Hidden event of its serialized
 * controller when one is assigned.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class LoadingScreenRecycler : Behavior, IPoolable
	{
		[SerializeField]
		private LoadingScreenDisplayController controller;

		public void Awake()
		{
			if (controller != null)
				controller.Hidden += OnHidden;
		}
        
		public void OnRetrievedFromPool()
		{
		}

		public void OnReturnedToPool()
		{
		}

		private void OnHidden(LoadingScreenDisplayController sender)
		{
		}
	}
}
