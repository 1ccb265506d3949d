namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// The state of a screen as the screen manager moves it in and out.
	/// </summary>
	public enum ScreenState
	{
		INACTIVE,
		LOADING,
		ACTIVE
	}
}
