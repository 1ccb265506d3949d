namespace Wellezo.Poker.Navigation
{
	public delegate void NavigateDestination(string destination, object data);

	/// <summary>
	/// The destinations the lobby and the features go to by name; the router holds them.
	/// </summary>
	public interface INavigationController
	{
		/// <summary>
		/// Where the player is now.
		/// </summary>
		NavigationState activeNavState { get; }

		void NavigateTo(string destination, object data);

		void AddDestination(string destination, NavigateDestination destinationDelegate);

		void RemoveDestination(string destination, NavigateDestination destinationDelegate);
	}

	/// <summary>
	/// Where the player is: the screen shown, by its name (the prefix of the ZTrack kingdoms tracked there).
	/// </summary>
	public class NavigationState
	{
		public string nexusPrefix;
		public object activeScreen;
		public string currentState;
	}
}
