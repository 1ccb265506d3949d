namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// How the popup controller shows a popup: whether it is destroyed once dismissed, whether the screen behind
	/// it is darkened and blocked, whether it stays at its place and shows its back plate.
	/// </summary>
	public class PopupConfig
	{
		public bool cleanupOnDismiss;
		public bool showModalEffect = true;
		public bool enableBlockLayer = true;
		public bool isPositionPinned;
		public bool ShowBackPlate;
	}
}
