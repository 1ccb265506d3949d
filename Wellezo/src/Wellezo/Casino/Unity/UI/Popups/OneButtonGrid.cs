namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The one-button arrangement a popup prefab holds; the popup factory sets its button's text.
	/// </summary>
	public class OneButtonGrid : Behavior
	{
		public UILabel button1Label;
	}
}
