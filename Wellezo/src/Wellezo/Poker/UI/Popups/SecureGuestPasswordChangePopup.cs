using UnityEngine;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.Requests;
using Wellezo.Poker.UI.Disconnect;

namespace Wellezo.Poker.UI.Popups
{
	public class SecureGuestPasswordChangePopup : Popup
	{
		private const string ErrorCodeKey = "errcode";
		private const int EmailNotFoundCode = -6;
		private const int BadNewPasswordCode = -9;
		private const int NoOldPasswordCode = -10;
		private const int BadOldPasswordCode = -11;
		private const int SamePasswordCode = -12;
		private const int DeactivatedCode = -17;

		// Fields to flush when user is finished
		[SerializeField]
		protected SecureGuestFields secureGuestFields;

		/// <summary>
		/// For SecureGuests to change their email or password,
		/// this is the object that is in charge of that
		/// </summary>
		[System.Serializable]
		public class SecureGuestFields
		{
			public UIInput emailLabel;
			public UIInput passwordLabel;
			public UIInput passwordConfirmLabel;
			public UIInput oldPasswordLabel;
			public GameObject updateButton;
			public GameObject updatingStatus;
		    public SecureGuestFields() { }
		}

		/// <summary>
		/// Checks if the user has put in valid email and password credentials
		/// to change their secure guest information
		/// </summary>
		public void UpdatePassword()
		{
		}

		/// <summary>
		/// Wipes all the text fields, so nothing appears if we re-enter the popup.
		/// </summary>
		private void WipeTextFields()
		{
		}

		/// <summary>
		/// Wipes the email field, so nothing appears if we re-enter the popup.
		/// </summary>
		private void WipeEmailField()
		{
		}

		/// <summary>
		/// Wipes the password fields, so nothing appears if we re-enter the popup.
		/// </summary>
		private void WipePasswordFields()
		{
		}

		/// <summary>
		/// Uses the error codes in the request to notify the user of an specific
		/// error or if there was a server problem.
		/// </summary>
		/// <param name="response">Reponse from server.</param>
		private void HandleChangePasswordRequestFailure(EPResponse response)
		{
		}

		/// <summary>
		/// If the player has successfully changed their name notifies them that they
		/// have as opposed to closing the popup
		/// </summary>
		/// <param name="response">Reponse from server.</param>
		private void HandleChangePasswordRequestSuccess(EPResponse response)
		{
		}
	}
}
