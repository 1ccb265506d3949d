/*
 * A popup collection with two first-in first-out queues, one for popups whose waitBehavior is
 * Immediate and one for those that wait, both created in Awake. Storing and clearing non-protected
 * popups touch only the waiting queue, so Immediate popups stay queued across a context switch;
 * only ClearAllPopups empties both.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class PopupQueue : PopupCollection
	{
		private Queue<Popup> popups;
		
		private Queue<Popup> immediatePopups;
		
		public PopupQueue()
		{

		}
		
		public void Awake()
		{
			popups = new Queue<Popup>();
			immediatePopups = new Queue<Popup>();
		}

		public override void Add ( Popup popup )
		{
			(popup.waitBehavior == Popup.WaitBehavior.Immediate ? immediatePopups : popups).Enqueue(popup);
		}

		public override void StoreAll()
		{
			foreach (Popup popup in popups)
			{
				if (popup.storePreference == Popup.StorePreference.Store)
				{
					PopupManager.Instance.StorePopups(popup);
				}
				else
				{
					popup.Discard();
				}
			}
			popups.Clear();
		}

		public override void ClearAllNonProtected()
		{
			popups.Clear();
		}

		public override void ClearAllPopups()
		{
			popups.Clear();
			immediatePopups.Clear();
		}

		/// <summary>
		/// Immediate popups go before the waiting ones; destroyed popups are skipped.
		/// </summary>
		public override Popup GetAndRemoveNext()
		{
			// Example: immediate [A] and waiting [B, C] with B destroyed: calls return A, then C
			// after B is dequeued and dropped, then null.
			while (immediatePopups.Count + popups.Count > 0)
			{
				Popup next = (immediatePopups.Count > 0 ? immediatePopups : popups).Dequeue();
				if (next != null && !next.hasBeenDestroyed)
				{
					return next;
				}
			}
			return null;
		}
	}
}
