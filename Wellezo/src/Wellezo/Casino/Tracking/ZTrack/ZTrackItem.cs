/*
 * One tracking event, stored as parallel key and value lists together with the UTC time it was
 * made. ZTrackRequest rebuilds the dictionary from these lists when it sends.
 */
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
			// Dictionary's Keys and Values enumerate in the same order, so index i in both lists
			// forms one original pair.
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

		/// <summary>
		/// The seconds since the item was tracked.
		/// </summary>
		public double lapsedTimeInSeconds
		{
			get
			{
				return (DateTime.UtcNow - this.requestTime).TotalSeconds;
			}
		}

		/// <summary>
		/// Items order by the time they were tracked, the oldest first.
		/// </summary>
		public int CompareTo(ZTrackItem other)
		{
			// Orders by requestTime, oldest first; a null other ranks before this item.
			return (other == null) ? 1 : this.requestTime.CompareTo(other.requestTime);
		}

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
