namespace Wellezo.Poker.Navigation
{
	public delegate void NavigateDestination(string destination, object data);

	/// <summary>
	/// The destinations the lobby and the features go to by name; the router holds them.
	/// </summary>
	public interface INavigationController
	{
		void NavigateTo(string destination, object data);

		void AddDestination(string destination, NavigateDestination destinationDelegate);

		void RemoveDestination(string destination, NavigateDestination destinationDelegate);
	}
}
