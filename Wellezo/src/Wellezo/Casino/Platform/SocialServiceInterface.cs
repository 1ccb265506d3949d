using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;

namespace Wellezo.Casino.Platform
{
	/// <summary>
	/// The social network's requests as the views name them: the friends who have the game installed come from the
	/// friend list feature, which keeps them once loaded.
	/// </summary>
	public class SocialServiceInterface
	{
		public readonly Requests RequestService = new Requests();

		public class Requests
		{
			/// <summary>
			/// Loads the player's friends who have the game installed, for the view named by source, and calls back.
			/// </summary>
			public void RetrieveFriendsAppInstall(FeatureInitializedHandler retrieved, string source)
			{
				CasinoApp.Instance.features.Request(FriendListFeature.Name, retrieved);
			}
		}
	}
}
