namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// A hover effect on a popup; the popup turns it on or off with isActive.
	/// </summary>
	public class Hover : Behavior
	{
		public bool isActive { get; set; }
	}
}
