using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public abstract class PopupCollection : Behavior
	{
		public string collectionTag;
		public int collectionPriority;
		
		/// <summary>
		/// Gets the and remove the next.
		/// </summary>
		/// <returns>The and remove next.</returns>
		public abstract Popup GetAndRemoveNext();
		
		public abstract void Add(Popup popup);

		/// <summary>
		/// Hands the waiting popups that prefer to be stored to the popup manager; discards the others.
		/// </summary>
		public abstract void StoreAll();

		/// <summary>
		/// Drops the waiting popups, keeping the immediate ones.
		/// </summary>
		public abstract void ClearAllNonProtected();

		public abstract void ClearAllPopups();
	}
}
