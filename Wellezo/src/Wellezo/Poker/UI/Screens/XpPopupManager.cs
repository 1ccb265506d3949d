using System;
using System.Collections;
using System.Collections.Generic;
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class XpPopupManager : Behavior, IPoolable
	{
		public int timeBetweenAnimations;

		private Queue<int> experienceEarnedQueue;
        
		///<summary>
		/// Keep a reference to all created popups, so that when the manager gets destroyed
		/// it can tell the popups to prepare for cleanup. Otherwise GC issues can happen
		/// if the popups are destroyed before they finish their coroutines.
		///</summary>
		private HashSet<GameObject> allCreatedPopups;

		public void OnRetrievedFromPool()
		{
			experienceEarnedQueue = new Queue<int>();
			allCreatedPopups = new HashSet<GameObject>();
		}
		
		public void OnReturnedToPool()
		{
		}

		private void Awake()
		{
		}

		private void OnDestroy()
		{
		}

		private void OnExperienceEarned(string commandKey, ISmartFoxPacket packet)
		{
		}

		private void CreateXpPopup()
		{
		}

		public void OnPopupLoaded(GameObject prefab)
		{
		}
	}
}
