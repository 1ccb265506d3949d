/*
 * Turns a list of colliders on or off together and records the state in buttonLocked.
 */
using Wellezo.Casino.Unity;
using UnityEngine;
using System.Collections.Generic;

namespace Wellezo.Casino.UI
{
	public class ButtonLock : Behavior
	{
		public List<Collider> objectsToLock = new List<Collider>();
		
		private bool buttonLocked;

		private void Start()
		{
			this.buttonLocked = false;
		}

		/// <summary>
		/// Unlocking on destroy keeps the listed colliders from staying disabled once this object
		/// is gone.
		/// </summary>
		private void OnDestroy()
		{
			this.UnlockBehaviors();
		}

		/// <summary>
		/// Only a release while locked acts; a press down or an unlocked state leaves the colliders
		/// as they are.
		/// </summary>
		private void OnPress(bool isDown)
		{
			if (isDown == false && this.buttonLocked == true)
			{
				// Re-enable all colliders
				this.ApplyLockOnButtons(false);
			}
		}

		public void UnlockBehaviors()
		{
			this.ApplyLockOnButtons(false);
		}

		private void ApplyLockOnButtons(bool bLock) 
		{
			this.buttonLocked = bLock;

			int count = this.objectsToLock.Count;
			for (int ii = 0; ii < count; ++ii)
			{
				this.objectsToLock[ii].enabled = !bLock;
			}
		}
	}
}
