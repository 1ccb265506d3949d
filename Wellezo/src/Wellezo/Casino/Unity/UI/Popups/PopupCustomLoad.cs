/*
 * A base class for popup load steps. Subclasses override DoCustomLoad and call the given
 * PopupLoaded callback, as LuckyBonusCustomLoad does with its game object.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.UI.Popups
{
	[RequireComponent(typeof(Popup))]
	public class PopupCustomLoad : Behavior
	{
        public delegate void PopupLoaded(GameObject popupInstance);

        public virtual void DoCustomLoad(GameObject popupInstance, PopupLoaded popupLoaded)
        {
        }
    }
}
