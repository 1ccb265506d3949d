namespace Wellezo.Poker.Unity.Table
{
	/// <summary>
	/// The version label of the Flash (SWF) table. Only a Flash build's scene holds one; the build labels show the
	/// SWF's build beside the app's where it is found.
	/// </summary>
	public class VersionLabelControl : Wellezo.Casino.Unity.Behavior
	{
	}
}
