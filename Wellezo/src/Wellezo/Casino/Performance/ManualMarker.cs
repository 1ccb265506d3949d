using System.Diagnostics;

namespace Wellezo.Casino.Performance
{
	/// <summary>
	/// A performance marker that is started by Create and stopped by End; MarkerData holds the time between.
	/// </summary>
	public class ManualMarker
	{
		public class Data
		{
			public string name;
			public double ellapsedMilliseconds;
		}

		private readonly Stopwatch stopwatch = new Stopwatch();

		public Data MarkerData { get; private set; }

		private ManualMarker(string name)
		{
			this.MarkerData = new Data { name = name };
		}

		/// <summary>
		/// Creates a marker and starts timing it.
		/// </summary>
		public static ManualMarker Create(string name)
		{
			ManualMarker marker = new ManualMarker(name);
			marker.stopwatch.Start();
			return marker;
		}

		/// <summary>
		/// Stops timing; MarkerData.ellapsedMilliseconds holds the time since Create.
		/// </summary>
		public void End(string name)
		{
			this.stopwatch.Stop();
			if (name != null)
			{
				this.MarkerData.name = name;
			}
			this.MarkerData.ellapsedMilliseconds = this.stopwatch.Elapsed.TotalMilliseconds;
		}
	}
}
