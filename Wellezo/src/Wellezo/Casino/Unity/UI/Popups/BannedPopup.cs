/*
 * Shows a warning, ban or suspension notice built from a server ban result. InitializePopup reads
 * the status, points and two URLs, then picks the title, body and main button text by status. It
 * disables and greys the TOS or contact button when that URL lacks "http", and shows accept and
 * cancel only when points are above zero. Clicks open the URLs through an OpenWebPage message or
 * raise AcceptPenaltyClicked and WarningAcknowledgedClicked, and each click is tracked with a
 * class derived from the status.
 */
using System;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Network;
using Wellezo.Core.Util;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;
using UnityEngine;
using Language = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public class BannedPopup : Popup
	{
		#region Constants

		/// <summary>
		/// Status ids: -1 warned; 0 banned and 2 under investigation, both shown as banned; 1
		/// suspended and 3 SuspendStands, both shown as suspended.
		/// </summary>
		protected const int BanStatusWarned = -1;
		protected const int BanStatusBanned = 0;
		protected const int BanStatusSuspended = 1;
		protected const int BanStatusUnderInvestigation = 2;
		protected const int BanStatusSuspendStands = 3;

		protected const string StatusDictKey = "status_id";
		protected const string PointsDictKey = "points";
		protected const string TosUrlDictKey = "tos_url";
		protected const string ContactUsUrlDictKey = "support_url";

		/// <summary>
		/// Button ids carried in PopupButtonClickedEventArgs; the accept handler sends 2.
		/// </summary>
		public const int TosButtonClicked = 0;
		public const int ContactUsButtonClicked = 1;
		public const int AcceptPenaltyButtonClicked = 2;

		/// <summary>
		/// new hides an inherited ButtonClicked; the two events below use this signature.
		/// </summary>
		public new delegate void ButtonClicked(Popup sender, PopupButtonClickedEventArgs e);

		public event ButtonClicked AcceptPenaltyClicked;
		public event ButtonClicked WarningAcknowledgedClicked;

		public const int ButtonOffsetX = 270;

		// Popup Titles
		protected const string WarnedPopupTitleKey = "warned.title";
		protected const string WarnedPopupBodyKey = "warned.body";
		protected const string BannedPopupTitleKey = "banned.title";
		protected const string BannedPopupBodyKey = "banned.body";
		protected const string SuspendedPopupTitleKey = "suspended.title";
		protected const string SuspendedPopupBodyKey = "suspended.body";

		// Popup Buttons
		protected const string TOSTextKey = "banned.tosText";
		protected const string ContactUsTextKey = "banned.contactUs";
		protected const string AcceptPenaltyTextKey = "banned.acceptPenalty";
		protected const string WarnedAckTextKey = "warned.acknowlwdgement";

		/// <summary>
		/// Tracked as counter player_ban_suspend, kingdom popup_dialog and phylum app_entry, with
		/// the class taken from the status and the family and genus from the click.
		/// </summary>
		protected const string ZtrackCounterFlow = "player_ban_suspend";
		protected const string ZtrackKingdom = "popup_dialog";
		protected const string ZtrackPhylum = "app_entry";
		protected const string ZtrackClassSuspend = "suspend";
		protected const string ZtrackClassBanned = "ban";
		protected const string ZtrackClassWarned = "warn";
		protected const string ZtrackFamilyTOS = "tos";
		protected const string ZtrackFamilyContactUs = "contact_us";
		protected const string ZtrackFamilyAcceptPenalty = "accept_penalty";
		protected const string ZtrackFamilyUnderstand = "i_understand";
		protected const string ZtrackGenusView = "view";
		protected const string ZtrackGenusClose = "close";
		protected const string ZtrackGenusClick = "click";

		#endregion

		#region Member Variables

		// Exposed members
		public GameObject tosButton = null;
		public GameObject contactUsButton = null;
		public GameObject acceptPenaltyButton = null;
		public GameObject cancelButton = null;

		// Members in the scene
		[SerializeField]
		protected UILabel tosButtonLabel;
		[SerializeField]
		protected UILabel contactUsButtonLabel;
		[SerializeField]
		protected UILabel acceptPenaltyLabel;
		[SerializeField]
		protected UISprite contactUsButtonSprite;
		protected UIAnchor tosButtonAnchor;
		protected UIAnchor contactUsButtonAnchor;

		// Non ui members
		private int buttonIndex;
		private GameObject button;
		private int statusId;
		private int points;
		private string tosUrl;
		private string contactUsUrl;

		#endregion

		#region Public Methods

		public void Awake()
		{
			this.tosButtonAnchor = this.tosButton.GetComponent<UIAnchor>();
			this.contactUsButtonAnchor = this.contactUsButton.GetComponent<UIAnchor>();
		}

		public void InitializePopup(CheckableDictionary banResult)
		{
			// Direct casts: status_id and points must hold boxed ints, or the unboxing throws; a
			// URL value that is not a string becomes null through as.
			this.statusId = (int)banResult[StatusDictKey];
			this.points = (int)banResult[PointsDictKey];
			this.tosUrl = banResult[TosUrlDictKey] as string;
			this.contactUsUrl = banResult[ContactUsUrlDictKey] as string;

			// Popup display variables
			bool showCancel = false;
			bool showContactUs = false;
			string buttonText = string.Empty;

			// Init the footer and button display flags
			switch (this.statusId)
			{
				// A warned status gets only an acknowledgement text, with accept, cancel and
				// contact hidden. An unknown status matches no case, so it leaves title, body and
				// messageType as they were, the button text empty, and accept, cancel and contact
				// hidden.
				case BanStatusWarned:
					this.PopupTitle = Language.Get(WarnedPopupTitleKey);
					this.Body = Language.Get(WarnedPopupBodyKey);
					buttonText = Language.Get(WarnedAckTextKey);
					this.messageType = (int)PopupType.Warning;
					break;
				case BanStatusBanned:
				case BanStatusUnderInvestigation:
					this.PopupTitle = Language.Get(BannedPopupTitleKey);
					this.Body = Language.Get(BannedPopupBodyKey);
					buttonText = Language.Get(AcceptPenaltyTextKey);
					// Example: 0 points hides accept and cancel, while 5 points shows both.
					showCancel = this.points > 0;
					showContactUs = true;
					this.messageType = (int)PopupType.Ban;
					break;
				case BanStatusSuspended:
				case BanStatusSuspendStands:
					this.PopupTitle = Language.Get(SuspendedPopupTitleKey);
					this.Body = Language.Get(SuspendedPopupBodyKey);
					buttonText = Language.Get(AcceptPenaltyTextKey);
					showCancel = this.points > 0;
					this.messageType = (int)PopupType.Suspend;
					break;
			}

			// Check whether the tos and contact us urls appear to be valid
			bool hasValidTosUrl = string.IsNullOrEmpty(this.tosUrl) == false && this.tosUrl.Contains("http");
			bool hasValidContactUrl = string.IsNullOrEmpty(this.contactUsUrl) == false && this.contactUsUrl.Contains("http");
				
			this.tosButtonLabel.text = Language.Get(TOSTextKey);
			this.contactUsButtonLabel.text = Language.Get(ContactUsTextKey);
			this.acceptPenaltyLabel.text = buttonText;

			if (hasValidTosUrl == false)
			{
				this.tosButton.GetComponent<Collider>().enabled = false;
				UILabel tosLabel = this.tosButtonLabel.GetComponent<UILabel>();
				tosLabel.color = Color.grey;	
			}
				
			if (hasValidContactUrl == false)
			{
				this.contactUsButton.GetComponent<Collider>().enabled = false;
				UILabel contactUsLabel = this.contactUsButtonLabel.GetComponent<UILabel>();
				contactUsLabel.color = Color.grey;
				UIImageButtonBT button = this.contactUsButtonSprite.gameObject.GetComponent<UIImageButtonBT>();
				button.normalSprite2D = ResourceManager.LoadSprite("UI/MVC/UI/CommonClaim/DarkenedButton", string.Empty, "CommonClaim1024x768");
			}

			// Contact us appears only for the banned and under-investigation statuses with a valid
			// URL, so a greyed contact button never ends up visible.
			if (!showContactUs || !hasValidContactUrl)
			{
				this.contactUsButton.SetActive(false);
			}

			// Position the buttons
			this.button = null;
			this.PositionButtons();

			if (this.button != null)
			{
				this.contactUsButtonSprite.updateAnchors = UIRect.AnchorUpdate.OnStart;
			}

			this.acceptPenaltyButton.SetActive(showCancel);

			this.cancelButton.SetActive(showCancel);
			// Removed again by the accept and cancel handlers.
			this.messageButtonClicked += OnPopupButtonClicked;
		}

		/// <summary>
		/// Sets button to the last active one in the order accept, contact, TOS, and adds one to
		/// buttonIndex for each active button.
		/// </summary>
		private void PositionButtons()
		{
			if (this.acceptPenaltyButton.activeSelf)
			{
				this.button = this.acceptPenaltyButton;
				++this.buttonIndex;
			}

			if (this.contactUsButton.activeSelf)
			{
				this.button = this.contactUsButton;
				++this.buttonIndex;
			}

			if (this.tosButton.activeSelf)
			{
				this.button = this.tosButton;
				++this.buttonIndex;
			}

			if (this.button != null)
			{
				this.contactUsButtonSprite.updateAnchors = UIRect.AnchorUpdate.OnAwake;
			}
		}

		/// <summary>
		/// OpenWebPage is sent with the default options, so Unity logs an error if no ancestor
		/// handles it.
		/// </summary>
		public void OnToSButtonClick()
		{
			this.SendMessageUpwards("OpenWebPage", this.tosUrl);

			this.TrackStats(ZtrackFamilyTOS, ZtrackGenusClick);
		}

		public void OnContactUsButtonClick()
		{
			this.SendMessageUpwards("OpenWebPage", this.contactUsUrl);

			this.TrackStats(ZtrackFamilyContactUs, ZtrackGenusClick);
		}

		/// <summary>
		/// The event fires only when it has a subscriber; tracking and unsubscribing happen either
		/// way.
		/// </summary>
		public void OnAcceptPenaltyButtonClick()
		{
			if (AcceptPenaltyClicked != null)
			{
				this.AcceptPenaltyClicked(this, new PopupButtonClickedEventArgs(AcceptPenaltyButtonClicked, this.messageType));
			}

			this.TrackStats(ZtrackFamilyAcceptPenalty, ZtrackGenusClick);
            
            this.messageButtonClicked -= OnPopupButtonClicked;
		}

		public void OnCancelClick()
		{
			if (this.WarningAcknowledgedClicked != null)
			{
				this.WarningAcknowledgedClicked(this, new PopupButtonClickedEventArgs(1, this.messageType));
			}

			this.TrackStats(ZtrackFamilyUnderstand, ZtrackGenusClick);
			
			this.messageButtonClicked -= OnPopupButtonClicked;
		}

		/// <summary>
		/// The class comes from the same status grouping as InitializePopup. An unknown status
		/// gives an empty class, which AppendCounter turns into "Unknown". Example: a suspended
		/// player clicking TOS is tracked with class "suspend", family "tos" and genus "click".
		/// </summary>
		private void TrackStats(string family, string genus)
		{
			string zclass = string.Empty;
			switch (this.statusId)
			{
				case BanStatusWarned:
					zclass = ZtrackClassWarned;
					break;
				case BanStatusBanned:
				case BanStatusUnderInvestigation:
					zclass = ZtrackClassBanned;
					break;
				case BanStatusSuspended:
				case BanStatusSuspendStands:
					zclass = ZtrackClassSuspend;
					break;
			}

			Log.Info("[ZTRACK] Popup tracking zclass: " + zclass + " zfamily: " + family + " genus: " + genus);
            using (ZTrackPhpWrapper ztrackWrapper = new ZTrackPhpWrapper())
            {
                ztrackWrapper.AppendCounter(ZtrackCounterFlow, "1", ZtrackKingdom, ZtrackPhylum, zclass, family, genus);
                ztrackWrapper.Dispose();
            }
                
		}
		#endregion
	}
}
