/*
 * One symbol on a reel strip, with its size, names and cell height. Its locked flag changes
 * through Lock and Unlock only on a real change, so a subclass's LockSelf and UnlockSelf run once
 * per transition.
 */
using UnityEngine;

using Wellezo.Casino.Unity;


namespace Wellezo.Poker.Slots.Common.UI
{
	public class ReelSymbol : Behavior
	{
		public UISprite sprite;

		public float height;
		
		public string symbolName;
		
		public string violatorName;
		
		private GameObject violatorInstance;

		private Transform internalCachedTransform;

		public bool isBonus;
		public int cellHeight;

		public bool locked { get; private set; }

		void Start()
		{
			SetMonitoredBehavior(sprite);
		}

		protected virtual void Awake()
		{
		}

		public void Lock()
		{
			if (locked == false)
			{
				locked = true;
				LockSelf();
			}
		}

		public void Unlock()
		{
			if (locked == true)
			{
				locked = false;
				UnlockSelf();
			}
		}

		protected virtual void LockSelf()
		{ }

		protected virtual void UnlockSelf()
		{ }
	}
}
