namespace Wellezo.Casino.Unity.UI
{
	/// <summary>
	/// A 3D button on a popup; the popup turns it on or off with isActive.
	/// </summary>
	public class Button3D : Behavior
	{
		public bool isActive { get; set; }
	}
}
