namespace Wellezo.Casino.Smartfox
{
	/// <summary>
	/// Commands whose Smartfox state can be preloaded before it is applied.
	/// </summary>
	public enum SmartfoxPreloadableCommand
	{
		PlayerAction
	}
}
