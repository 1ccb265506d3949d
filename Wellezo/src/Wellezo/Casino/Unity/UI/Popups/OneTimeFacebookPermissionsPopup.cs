/*
 * Asks for Facebook permissions inside the messaging popup framework. The edit permissions button
 * and the cancel handler each track a click or close, then raise buttonClicked or cancelClicked
 * followed by an OnPermissionsClicked message up the hierarchy. The base initialization and
 * dismiss hooks do nothing here.
 */
using UnityEngine;
using Wellezo.Casino.Tracking.ZTrack;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;

using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Core.Util;


namespace Wellezo.Casino.Unity.UI.Popups
{
	public class OneTimeFacebookPermissionsPopup : BaseMessagingPopup
	{
		#region Constants

		public const string Name = "OneTimeFacebookPermissionsPopup";
		public const string DefaultOriginationLocation = "post_auth";
		public const string OnetimePopupCounter = "onetime_fb_popup";
		public const string ContextualPopupCounter = "contextual_unified_popup";
		public const string ContextualPopupActionView = "view";
		public const string ContextualPopupActionClick = "click";
		public const string ContextualPopupActionClose = "close";
		
		public const int PermsButtonClicked = 0;
		
		#endregion

		public string originationLocation;

		public UILabel buttonLabel;

		[SerializeField]
		private GameObject editPermsButton = null;

		private int buttonPressed = PermsButtonClicked;

		#region Events

		/// <summary>
		/// Sends broadcast on button press
		/// </summary>
		public event ButtonClicked cancelClicked = null;

		public event ButtonClicked buttonClicked = null;

		#endregion

		#region BaseMessagingPopup overrides

		/// <summary>
		/// The edit permissions button answers the popup.
		/// </summary>
		public override void Start()
		{
			base.Start();
			// The handler is attached through UIEventListener's onPress, so it receives a press
			// state, which it ignores.
			UIEventListener.Get(this.editPermsButton).onPress += this.OnButtonClick;
		}
		
		protected override void OnInitializeFailed()
		{
		}
		
		protected override void OnInitializeFinished(CheckableDictionary data)
		{
		}
		
		protected override void OnDismissAction(GameObject button)
		{
			
		}
		
		#endregion

		private void OnButtonClick(GameObject button, bool isDown)
		{
			this.buttonPressed = PermsButtonClicked;

			this.SendTrackRequest(OneTimeFacebookPermissionsPopup.ContextualPopupActionClick);

			// Tracking happens first and always; the event and the OnPermissionsClicked message go
			// out only when buttonClicked has a subscriber.
			if (this.buttonClicked != null)
			{
				this.buttonClicked(this, new PopupButtonClickedEventArgs(PermsButtonClicked, this.messageType));
				this.SendMessageUpwards("OnPermissionsClicked");
			}
		}
		
		public void OnCancelClick()
		{
			Log.Info(OnetimePopupCounter + ": NO PERMISSIONS ZC FUNCTION");
			this.SendTrackRequest(OneTimeFacebookPermissionsPopup.ContextualPopupActionClose);
			if (this.cancelClicked != null)
			{
				this.cancelClicked(this, 
					new PopupButtonClickedEventArgs(PermsButtonClicked, this.messageType));
				this.SendMessageUpwards("OnPermissionsClicked");
			}
		}

		/// <summary>
		/// The class is the U2U message name plus "_6" for ShareFacebook or "_7" for
		/// ConnectFacebook, and other types add nothing; e.g. "promo" with ConnectFacebook gives
		/// "promo_7". The empty value becomes "Unknown" in AppendCounter, and the button label text
		/// is sent as the family.
		/// </summary>
		protected void SendTrackRequest(string action)
		{
			string ztrackClass = this.messagingU2UMessageName;
			switch (this.messageType)
			{
					case (int)Popup.PopupType.ShareFacebook:
					ztrackClass += "_6";
					break;
					case (int)Popup.PopupType.ConnectFacebook:
					ztrackClass += "_7";
					break;
			}

			using(ZTrackPhpWrapper phpWrapper = new ZTrackPhpWrapper())
			{
				phpWrapper.AppendCounter(ContextualPopupCounter, string.Empty, OneTimeFacebookPermissionsPopup.Name, this.originationLocation, ztrackClass, this.buttonLabel.text, action, null, null);
			}
		}
	}
}
