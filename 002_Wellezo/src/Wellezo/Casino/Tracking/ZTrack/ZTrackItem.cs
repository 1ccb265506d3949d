using System;
using System.Collections.Generic;

namespace Wellezo.Casino.Tracking.ZTrack
{
	[Serializable]
	public partial class ZTrackItem : IDisposable, IComparable<ZTrackItem>
	{
		private List<string> ztrackKeys;
		private List<object> ztrackValues;

		public ZTrackItem(Dictionary<string, object> ztrackData)
		{
			this.ztrackKeys = new List<string>(ztrackData.Keys);
			this.ztrackValues = new List<object>(ztrackData.Values);

			this.requestTime = DateTime.UtcNow;
		}

		public List<string> ZTrackKeys
		{
			get
			{
				return this.ztrackKeys;
			}
			private set
			{
				this.ztrackKeys = value;
			}
		}

		public List<object> ZTrackValues
		{
			get
			{
				return this.ztrackValues;
			}
			private set
			{
				this.ztrackValues = value;
			}
		}

		public DateTime requestTime { get; private set; }

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
