using Wellezo.Casino.Smartfox;

namespace Wellezo.Casino.Zoom
{
	/// <summary>
	/// What the features reach through their zoomFeature: the active game-server session, the listeners of a new
	/// one, and the game's config variables (the levers). SmartfoxConnectionManager holds it.
	/// </summary>
	public interface IZoomFeature
	{
		SmartfoxSession session { get; }

		/// <summary>
		/// The handler is told of each session that becomes the active one, and at once of the one active now.
		/// </summary>
		void AddSessionCreatedListener(SmartfoxConnectionManager.NewActiveSessionHandler handler);

		string GetGameConfigVariable(string key);

		int GetGameConfigVariableAsInt(string key, int defaultValue);
	}
}
