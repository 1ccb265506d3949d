using UnityEngine;
using Wellezo.Core.Storage;
using Wellezo.Core.Protocol;
using Wellezo.Poker.Features.Friends;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Social;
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
