/*
 * Shows the lobby first-time welcome grant. Start turns popup messaging off and asks the server
 * for the grant amount, using the flag request type when the popup id is 1. On success, the chip
 * label and body get the amounts filled in, the bonus is added to the local chip count and a view
 * is tracked; on failure, the popup dismisses. SetPopupId must be called before Start, and
 * SetTriggerId before the grant reply arrives, because the request type and the tracking names
 * depend on them.
 */
using System;
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.LobbyFtue;
using Wellezo.Core.Util;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;
using Language = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.UI.Popups
{
	public partial class LobbyFtuePopup : Popup, IDelayDisplayRegistration
	{
		#region Constants
		
		/// <summary>
		/// Callback result
		/// </summary>
		public const int SingleButtonClicked = 0;

		private const int chipAnimationSpeed = 1000;
		/// <summary>
		/// Timing for the id 1 zoom: the delay plus the enlarge speed gives a transition of 0.06
		/// seconds.
		/// </summary>
		private const float chipAnimationDelay = 0.05f;
		private const float chipEnlargeSpeed = 0.01f;

		/// <summary>
		/// Debug log channel
		/// </summary>
		public const string Channel = "LobbyFtue";
		
		/// <summary>
		/// Fade in animation name
		/// </summary>
		public const string PopupFadeInAnimation = "LobbyFtueFadeIn";
		public const string WalletFadeInAnimation = "LobbyFtueWalletFadeIn";
		public const string ClaimButtonFadeOutAnimation = "LobbyFtueClaimButtonFadeOut";

		/// <summary>
		/// Play speed when popup is about to be destroyed
		/// </summary>
		public const int PlayBackwardsSpeed = -1;

		// ztrack
		private const string ZtrackCounterFlow = "flow";
		private const string ZtrackKingdomPopupDialog = "popup_dialog";
		private const string ZtrackClassFTUE = "poker2_ftue";
		private const string ZtrackGenusView = "view";
		private const string ZtrackGenusAutoClose = "auto_close";
		private const string ZtrackGenusClick = "click";

		#endregion

		#region Member Variables

		/// <summary>
		/// Claim button on popup
		/// </summary>
		public GameObject button;

		private long chipAmount;
		private long bonusAmount;

		/// <summary>
		/// Label for the paragraph describing the resulting grant
		/// </summary>
		public UILabel welcomeSubBody;

		/// <summary>
		/// Label for the claim button
		/// </summary>
		public UILabel buttonText;

		public UILabel chipLabel;

		/// <summary>
		/// Game object that contains all the wallet elements
		/// </summary>
		public GameObject wallet;
		
		private int popupId;
		
		private int triggerId;
		
		public GameObject target;
		public string onCallbackReceivedEvent;
		public string onWalletFadeInAnimationDoneEvent;
		public string onClaimAnimationDoneEvent;
		public string onFadeOutAnimationDoneEvent;
		#endregion

		#region Public Methods

		public void Awake()
		{

		}
		#endregion

		#region MonoBehaviour

		public override void Start()
		{
			base.Start();

			this.animation = PopupFadeInAnimation;
			this.replay = true;

			//disable message popup arch behaviour
			MessagingConfigHelper.TurnMessagingOff();


			GetGrantAmountRequest getGrantRequest = null;
			if (this.popupId == 1)
			{
				getGrantRequest = new GetGrantAmountRequest(GetGrantAmountRequest.GetGrantType.Flag);
			}
			else
			{
				getGrantRequest = new GetGrantAmountRequest();
			}

			getGrantRequest.Initialize(OnGetGrantAmountCompleted);
		}

		public override void OnDestroy()
		{
			string method = "OnDestroy";

			base.OnDestroy();

			// With button click handlers still attached, the method returns early, leaving
			// messaging off and the ShowLobbyFTUE flag untouched.
			if (this.messageButtonClicked != null)
			{
				return;
			}

			MessagingConfigHelper.TurnMessagingOn();

			// Turn the lobby ftue flag off in the memory arch
			// I do not believe this is even being used anywhere, but leaving it here just in case
			MemoryDataSource lobbyFtueMemSource = this.poker.GetDataSource("lobbyFTUE") as MemoryDataSource;
			if (lobbyFtueMemSource != null)
			{
				lobbyFtueMemSource.SetValue("ShowLobbyFTUE", false);
				lobbyFtueMemSource.Dispose(false);
			}
			else
			{
				Log.Warning(Channel + ": " + name + " could not complete " + method);
			}
		}
		#endregion

		#region Private Methods
		
		private void OnGetGrantAmountCompleted(Feature feature, string name, bool successful)
		{
			string method = "OnGetGrantAmountCompleted";

			if (successful)
			{
				// component.Data["success"] records the request outcome, true here and false in
				// the failure branch.
				this.component.Data["success"] = true;
				GetGrantAmountRequest request = (GetGrantAmountRequest)feature;
				
				request.PopulateChipValues();
				
				this.bonusAmount = request.BonusAmount;
				
				this.chipAmount = request.TotalAmount;

				chipLabel.text = Language.Get("EN_CHIPS");

				// The <val> placeholders are filled here: the chip label gets the request's
				// formatted total, and the body gets the total in N0 format, e.g. 1500000 as
				// "1,500,000" in an English culture.
				this.chipLabel.text = this.chipLabel.text.Replace("<val>", request.FormattedTotalAmount);

				this.welcomeSubBody.text = this.welcomeSubBody.text.Replace("<val>", this.chipAmount.ToString("N0"));

				// The bonus is added to the local chip count as soon as the amount arrives, before
				// any claim click.
				p31.ChipManager.AddChips(this.bonusAmount);

				this.TrackAction(ZtrackGenusView);
			}
			else
			{
				Log.Warning(Channel + ": " + name + " could not complete " + method);

				this.component.Data["success"] = false;

				this.Dismiss();
			}
		}
		
		/// <summary>
		/// Id 1 selects the flag grant request and the zoom claim animation, and renames the object
		/// PlayerProfilePopup; any other id names it LobbyFtuePopup.
		/// </summary>
		public void SetPopupId(int popupId)
		{
			this.popupId = popupId;
			if (popupId == 1)
			{
				// name used for testing
				this.gameObject.name = "PlayerProfilePopup";
			}
			else
			{
				// default name
				this.gameObject.name = "LobbyFtuePopup";
			}
		}
		
		public void SetTriggerId(int triggerId)
		{
			this.triggerId = triggerId;
		}
	
		public void OnClaimButtonClick()
		{
			// Nothing to claim (a zero or negative total) dismisses at once, with no claim
			// animation.
			if (this.chipAmount <= 0)
			{
				this.Dismiss();
				return;
			}

			// Fade out the claim button
			this.animation = ClaimButtonFadeOutAnimation;
			this.OnDisplayTransitionDone();

			// Animate the chips 
			this.AnimateClaimChips();
		}

		/// <summary>
		/// On success, rewrites the body with localized string 00325b and the bonus, then adds the
		/// bonus chips; it dismisses in both cases.
		/// </summary>
		private void OnGrantChipsCompleted(Feature feature, string name, bool successful)
		{
			string method = "OnGrantChipsCompleted";

			if (successful)
			{
				this.welcomeSubBody.text = Language.GetWithParams("00325b", new string[] { this.bonusAmount.ToString("N0") } );
				
				p31.ChipManager.AddChips(this.bonusAmount);
			}
			else
			{
				Log.Warning(Channel + ": " + name + " could not complete " + method);
			}

			this.Dismiss();
		}
		
		public void AnimateClaimChips()
		{
			// fire off tracking events
			string pyramidZTrackId = Wellezo.Casino.Pyramid.PyramidManager.LobbyFtueItemResult();

			// TrackPyramidAction is sent only for a non-empty pyramid id, with the single
			// parameter "i"; no receiver is required.
			if ((pyramidZTrackId != null) && (pyramidZTrackId != string.Empty))
			{
				string[] pyramidZTrackParams = new string[] { "i" };

				this.gameObject.SendMessageUpwards("TrackPyramidAction",
					new ZTrackData(pyramidZTrackId, pyramidZTrackParams),
					SendMessageOptions.DontRequireReceiver);
			}

			if (this.popupId == 1)
			{
				// Enlarge chips
				GameTransition enlargeTransition = gameObject.AddComponent<GameTransition>(); 
				enlargeTransition.duration = chipAnimationDelay + chipEnlargeSpeed;
				enlargeTransition.effect = TransitionEffect.ZoomInDisplay;
				enlargeTransition.animate = true;
				enlargeTransition.myTransform = this.chipLabel.transform;
				enlargeTransition.Start();
			}
		}
		
		public void AutoDismiss()
		{
			this.TrackAction(ZtrackGenusAutoClose);
			this.Dismiss();
		}
		
		private void TrackAction(string action)
		{
			// Example: trigger 3 and popup 1 give the class "poker2_ftue_3_1" and the TrackStats
			// message "poker2_ftue_3_1/view".
			string ztrackClass = ZtrackClassFTUE + "_" + this.triggerId + "_" + this.popupId;
			
			this.SendMessageUpwards("TrackStats", ztrackClass + "/" + action);

			using (ZTrackPhpWrapper phpWrapper = new ZTrackPhpWrapper())
			{
				// The argument order sets phylum to that class string, class to the trigger id,
				// family to the action, and both value and genus to the popup id.
				phpWrapper.AppendCounter(ZtrackCounterFlow, this.popupId.ToString(),
					ZtrackKingdomPopupDialog, ztrackClass, this.triggerId.ToString(),
					action, this.popupId.ToString());
			}
		}
		#endregion
	}
}
