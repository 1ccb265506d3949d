/*
 * Holds the localization keys for the secure-guest error popup, the reset-password modal and the
 * update-password result messages as string constants. Callers pass these values to the text
 * lookup. Because they are consts, each value is copied into calling code at compile time, so
 * changing one means rebuilding the code that uses it.
 */
namespace Wellezo.Poker.Auth.Unity
{
	public class SecureGuestLocalizationKeys
	{
		/// <summary>
		/// Keys share prefixes by flow: secureGuestError for form checks, resetPassword and
		/// resetPasswordModal for the reset flow, and updatePassword for the results of an update.
		/// </summary>
		public const string ErrorTitleKey = "secureGuestError.popupTitle";

		public const string ErrorEmptyFieldKey = "secureGuestError.completeFields";

		public const string ErrorPasswordMatchKey = "secureGuestError.passwordMatch";

		public const string ErrorPasswordLengthKey = "secureGuestError.wrongLength";

		public const string ErrorPasswordCharactersKey = "secureGuestError.invalidCharacters";

		public const string PasswordDefaultTextKey = "resetPassword.newPassword";

		public const string ConfirmDefaultTextKey = "resetPassword.confirmPassword";

		public const string ResetPasswordTitleKey = "resetPasswordModal.title";

		public const string ResetPasswordMessageKey = "resetPasswordModal.message";

		public const string ResetPasswordButtonKey = "resetPasswordModal.buttonText";

		public const string ResetPasswordPlaceHolderKey = "resetPasswordModal.placeholder";

		public const string ResetPasswordEmptyKey = "resetPasswordModal.emptyInput";

		public const string ResetPasswordFailureKey = "resetPasswordModal.resetFailure";

		/// <summary>
		/// This is the only key here with the secureLogin prefix.
		/// </summary>
		public const string SecureLoginEmailKey = "secureLogin.email";

		/// <summary>
		/// This is the same string as ErrorTitleKey, so both constants name one text entry, and
		/// changing only one of them would split them apart.
		/// </summary>
		public const string ErrorPopupTitleKey = "secureGuestError.popupTitle";

		public const string UpdateSuccessTitle = "updatePassword.success.title";

		public const string UpdateFailedTitle = "updatePassword.fail.title";

		public const string EmailNotFound = "updatePassword.fail.emailNotFound";

		public const string NewPasswordIsInvalid = "updatePassword.fail.badNewPassword";

		public const string NoOldPassword = "updatePassword.fail.noOldPassword";

		public const string BadOldPassword = "updatePassword.fail.badOldPassword";

		public const string SamePassword = "updatePassword.fail.samePassword";

		public const string InactiveAccount = "updatePassword.fail.inactiveAccount";

		public const string UnknownError = "updatePassword.fail.unknown";
	}
}
