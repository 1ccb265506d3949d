/*
 * Instant feature, registered under the same string as Name, that keeps a wasAutoPopped flag with
 * a public method to set it. LeverName holds a separate feature key string.
 */
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;
using Wellezo.Poker.FeatureFramework;

namespace Wellezo.Poker.Features.Chat
{
	[CasinoFeature("ChatAutoPopFeature")]
	public class ChatAutoPopFeature : InstantFeature
	{
		public const string Name = "ChatAutoPopFeature";

		private const string LeverName = "feature.UnifiedClient.ShouldAutoPopChat";

		private bool wasAutoPopped;

		public ChatAutoPopFeature()
		{
		}

		public void SetChatWasAutoPoppedFlag()
		{
		}
	}
}
