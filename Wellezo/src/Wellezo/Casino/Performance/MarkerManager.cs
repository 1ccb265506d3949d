namespace Wellezo.Casino.Performance
{
	/// <summary>
	/// Holder of the app's performance markers, made by Bootstrap when it wakes; the markers
	/// themselves are ManualMarkers that each part creates and ends.
	/// </summary>
	public class MarkerManager
	{
	}
}
