/*
 * Builds the "secureGuestSignup" EPRequest that carries an email and a password under the
 * SecureGuestUser keys. It also declares the signup's error codes and the stat names for them.
 */
using UnityEngine;
using Wellezo.Casino.Network;

namespace Wellezo.Casino.Auth
{
	/// <summary> Sends up request to sign up a secure guest user. </summary>
	public class SecureGuestSignupRequest : EPRequest
	{
		// normal error codes
		public const int UnknownErrorCode = 0;
		/// <summary>
		/// The failure codes are negative, and zero is named as the unknown error.
		/// </summary>
		public const int ErrorCodeWrongLength = -2;
		public const int ErrorCodeInvalidEmail = -3;
		public const int ErrorCodeEmailExists = -5;
		public const int ErrorCodeDeviceExists = -13;
		
		private const string WrongLengthStatName = "wrongLength";
		private const string InvalidEmailStatName = "invalidEmail";
		private const string EmailExistsStatName = "emailExists";
		private const string DeviceExistsStatName = "deviceExists";
		public const string UnknownErrorStatName = "unknownError";

		public const string CommandName = "secureGuestSignup";

		/// <summary>
		/// The parameters are added in a fixed order: email first, then password.
		/// </summary>
		public SecureGuestSignupRequest(string email, string password) : base(CommandName)
		{
			this.AddParameter(SecureGuestUser.EmailKey, email);
			this.AddParameter(SecureGuestUser.PasswordKey, password);
		}
	}
}
