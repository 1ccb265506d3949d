namespace Wellezo.Casino.Tracking.ZTrack
{
	/// <summary>
	/// A ZTrack event handed to a view's tracker by message: its id and the parameters it counts.
	/// </summary>
	public class ZTrackData
	{
		public string id { get; private set; }
		public string[] parameters { get; private set; }

		public ZTrackData(string id, string[] parameters)
		{
			this.id = id;
			this.parameters = parameters;
		}
	}
}
