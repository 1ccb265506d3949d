/*
 * Holds the tracking dispatcher's batching limits, which UpdateFromLevers fills from server levers
 * with built-in defaults. Each property can be read publicly but is written privately, so only
 * that method changes them.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Tracking.ZTrack
{
	public class ZTrackDispatcherConfiguration
	{
		private const string BatchTimeLeverKey = "feature.UnifiedClient.ztrackBatchTimeInSeconds";
		private const string PoolCapacityLeverKey = "feature.UnifiedClient.ztrackPoolCapacity";
		private const string MaxItemCountPerBatchLeverKey = "feature.UnifiedClient.maxItemCountPerBatch";
		private const string MaxItemCountStorageLeverKey = "feature.UnifiedClient.maxItemCountStorage";
		
		/// <summary>
		/// Defaults used when a lever is missing: a batch every 2.5 seconds, 128 pooled items, 25
		/// items per batch and 64 stored items.
		/// </summary>
		private const float DefaultBatchTimeInSeconds = 2.5f;
		private const int DefaultPoolCapacity = 128;
		private const int DefaultMaxItemCountPerBatch = 25;
		private const int DefaultMaxItemCountStorage = 64;
		/// <summary>
		/// 86400 seconds is 24 hours; this threshold is never read from a lever.
		/// </summary>
		private const double DefaultLapsedTimeInSeconds = 86400.0;

		private bool isConfigurationLoaded;

		private float internalBatchTimeInSeconds;
		private int internalPoolCapacity;
		private int internalMaxItemCountPerBatch;
		private int internalMaxItemCountStorage;
		
		/// <summary>
		/// The setter skips the assignment when the value is unchanged; the other lever-backed
		/// properties follow the same pattern.
		/// </summary>
		public float batchTimeInSeconds
		{
			get
			{
				return this.internalBatchTimeInSeconds;
			}
			private set
			{
				if (this.internalBatchTimeInSeconds == value)
				{
					return;
				}
				
				this.internalBatchTimeInSeconds = value;
			}
		}

		public int poolCapacity
		{
			get
			{
				return this.internalPoolCapacity;
			}
			private set
			{
				if (this.internalPoolCapacity == value)
				{
					return;
				}
				
				this.internalPoolCapacity = value;
			}
		}

		public int maxItemCountPerBatch
		{
			get
			{
				return this.internalMaxItemCountPerBatch;
			}
			private set
			{
				if (this.internalMaxItemCountPerBatch == value)
				{
					return;
				}
				
				this.internalMaxItemCountPerBatch = value;
			}
		}

		public int maxItemCountStorage
		{
			get
			{
				return this.internalMaxItemCountStorage;
			}
			private set
			{
				if (this.internalMaxItemCountStorage == value)
				{
					return;
				}
				
				this.internalMaxItemCountStorage = value;
			}
		}

		public double lapsedTimeThresholdInSeconds { get; private set; }

		/// <summary>
		/// Can be called again to pick up changed levers. The type of each default selects the
		/// generic Get overload, so the batch time is read as a float and the other three values as
		/// ints.
		/// </summary>
		public void UpdateFromLevers()
		{
			if (!this.isConfigurationLoaded)
			{
				this.isConfigurationLoaded = true;
			}

			this.batchTimeInSeconds = CasinoApp.Instance.levers.Get(BatchTimeLeverKey,
				DefaultBatchTimeInSeconds);
			
			this.poolCapacity = CasinoApp.Instance.levers.Get(PoolCapacityLeverKey,
				DefaultPoolCapacity);
			
			this.maxItemCountPerBatch = CasinoApp.Instance.levers.Get(MaxItemCountPerBatchLeverKey,
				DefaultMaxItemCountPerBatch);
			
			this.maxItemCountStorage = CasinoApp.Instance.levers.Get(MaxItemCountStorageLeverKey,
				DefaultMaxItemCountStorage);

			this.lapsedTimeThresholdInSeconds = DefaultLapsedTimeInSeconds;
		}
	}
}
