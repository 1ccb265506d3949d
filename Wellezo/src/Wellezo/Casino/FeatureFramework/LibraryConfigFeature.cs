namespace Wellezo.Casino.FeatureFramework
{
	/// <summary>
	/// The client library's own settings: the lobby's jumbotron is off unless enabled.
	/// </summary>
	public class LibraryConfigFeature
	{
		public static readonly LibraryConfigFeature Instance = new LibraryConfigFeature();

		public bool EnableJumbotron;
	}
}
