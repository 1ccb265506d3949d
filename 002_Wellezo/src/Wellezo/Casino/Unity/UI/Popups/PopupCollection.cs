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
	}
}
