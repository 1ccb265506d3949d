using Wellezo.Poker.Unity.Profile;

namespace Wellezo.Poker.UI.Profile
{
	/// <summary>
	/// The keys and actions the profile views share.
	/// </summary>
	public static class ProfileStrings
	{
		public const string PlayerIdKey = UserProfile.ZidKey;
		public const string AbuseCategoryActionKey = "getAbuseCategories";
		public const string ErrorValue = "error";
	}
}
