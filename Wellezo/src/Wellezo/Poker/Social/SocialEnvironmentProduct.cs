using Wellezo.Casino;
using Wellezo.Casino.Auth;

namespace Wellezo.Poker.Social
{
	/// <summary>
	/// The social environment the game runs in: the logins it offers (guest, secure guest, Facebook), whose stored
	/// credentials its service keeps.
	/// </summary>
	public interface ISocialEnvironmentProduct
	{
		SocialEnvironmentService EnvironmentService { get; }
	}

	public class SocialEnvironmentProduct : ISocialEnvironmentProduct
	{
		private readonly SocialEnvironmentService service = new SocialEnvironmentService();

		public SocialEnvironmentService EnvironmentService
		{
			get { return this.service; }
		}
	}

	public class SocialEnvironmentService
	{
		/// <summary>
		/// Forgets the stored credentials of every login, so that the next start goes to the Login screen.
		/// </summary>
		public void DeleteAllCredentials()
		{
			FacebookUser.DeleteCredentials();
			SecureGuestUser.DeleteCredentials();
			if (CasinoApp.Instance.user != null)
			{
				CasinoApp.Instance.user.areCachedCredentialsValid = false;
			}
		}
	}
}
