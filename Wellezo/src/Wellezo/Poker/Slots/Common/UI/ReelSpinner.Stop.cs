namespace Wellezo.Poker.Slots.Common.UI
{
	public partial class ReelSpinner
	{
		/// <summary>
		/// The reel has bounced into place: its listeners hear it stopped.
		/// </summary>
		private void OnStopSequenceCompleted()
		{
			if (OnReelStopped != null)
			{
				OnReelStopped(this);
			}
		}
	}
}
