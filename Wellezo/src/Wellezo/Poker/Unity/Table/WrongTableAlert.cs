/*
 * Holds the strings and room state for a wrong-stakes table alert. Public constants give default
 * dotted keys, and serialized fields let each instance set its own. Its public popup methods take
 * the actual and requested blinds, with small blinds as ints and big blinds as strings. A tracking
 * region groups the view, click, close and lower-stakes events.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Features.TexasHoldem;
using Wellezo.Poker.Unity.JumpPoker;
using Wellezo.Casino.Tracking;

namespace Wellezo.Poker.Unity.Table
{
	public class WrongTableAlert : Behavior
	{
		public const string WrongStakesLocToken = "tablejoined.wrongStakes";
		public const string BuyInPopupTitleLocToken = "buyinmenu.title";
		public const string BuyInButtonTextLocToken = "buyinmenu.buyintogame";
		public const string BuyInPopupTitleTableFullLocToken = "buyinmenu.title.tablefull";
		public const string BuyInPopupSubTitleTableFullLocToken = "buyinmenu.subtitle.tablefull";

		[SerializeField] public string wrongStakesLocToken;
		[SerializeField] public string buyInPopupTitleLocToken;
		[SerializeField] public string buyInButtonTextLocToken;
		[SerializeField] public string buyInSubTitleTableFullLocToken;

		/// <summary>
		/// Both start at AllInATableRequest's NoRoomId and NoServerId sentinel values rather than
		/// at zero.
		/// </summary>
		private int lastShownRoomId = AllInATableRequest.NoRoomId;
		private int lastShownServerId = AllInATableRequest.NoServerId;
        
		public void SetIncorrectStakesShownForCurrentTable()
		{
		}

		public void ClearIncorrectStakesShownForCurrentTable()
		{
		}

		/// <summary>
		/// Generate the wrong table alert 
		/// </summary>
		public void CreateWrongTablePopup(int smallBlind, string bigBlind, int requestedSmallBlind, 
		                                 string requestedBigBlind)
		{
		}

		private void OnPopupCreated(GameObject popup)
		{
		}

		public void CreateWrongStakesBuyInPopup(int smallBlind, string bigBlind, int requestedSmallBlind,
		                                        string requestedBigBlind)
		{
		}

		#region ZTracking

		private void TrackTableUnavailableView()
		{
		}

		private void TrackTableUnavailableClick()
		{
		}

		public void TrackTableUnavailableClose()
		{
		}

		public void SentToLowerStakesTracking()
		{
		}

		#endregion

		private void OnPopupDismissed(Popup sender, PopupDismissedEventArgs e)
		{
		}
	}
}
