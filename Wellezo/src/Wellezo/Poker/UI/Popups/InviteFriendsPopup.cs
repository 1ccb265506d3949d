/*
 * Popup subclass whose only member is an override of Start.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.UI.Screens;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Popups
{
	public class InviteFriendsPopup: Popup
	{
		public override void Start()
		{
		}
	}
}
