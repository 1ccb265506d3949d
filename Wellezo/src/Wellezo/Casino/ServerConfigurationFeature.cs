using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Casino
{
	/// <summary>
	/// The server configuration (ServerConfig's active server) as a feature that the views wait for: it is loaded
	/// before the user logs in, so the feature is ready at once.
	/// </summary>
	[CasinoFeature(ServerConfigurationFeature.Name)]
	public class ServerConfigurationFeature : InstantFeature
	{
		public const string Name = "ServerConfiguration";
	}
}
