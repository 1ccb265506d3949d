namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// A banner's tappable part: a tap (NGUI's OnClick message) runs what the banner's owner set.
	/// </summary>
	public class BannerButton : Behavior
	{
		public delegate void ClickHandler();

		public ClickHandler onClick;

		public void OnClick()
		{
			if (this.onClick != null)
			{
				this.onClick();
			}
		}
	}
}
