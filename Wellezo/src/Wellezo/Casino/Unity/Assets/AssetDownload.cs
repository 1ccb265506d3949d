using Wellezo.Core.Util;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// Class for asset download operations.
	/// </summary>
	public static class AssetDownload
	{
		public static string LogChannel = null;

		#region LoadOperations

		/// <summary>
		/// Base class for load operations.
		/// </summary>
		public abstract class LoadOperation
		{
			private object storeResult = null;

			/// <summary>
			/// Gets or sets the result of the load operation.
			/// </summary>
			/// <value>The result of the load operation.</value>
			public object result
			{
				protected set { storeResult = value; }

				get
				{
					if (!IsDone())
					{
						return null;
					}

					return storeResult;
				}
			}

			public abstract void StartCustomLoad(byte[] bytes);
			public abstract bool IsDone();
		}

		/// <summary>
		/// Asset bundle load operation.
		/// </summary>
		public class AssetBundleLoadOperation : LoadOperation
		{
			/// <summary>
			/// The <see cref="UnityEngine.AssetBundleCreateRequest"/> used for the asset bundle load.
			/// </summary>
			UnityEngine.AssetBundleCreateRequest assetBundleCreateRequest = null;

			public override void StartCustomLoad(byte[] bytes)
			{
				this.assetBundleCreateRequest = UnityEngine.AssetBundle.CreateFromMemory(bytes);
			}

			public override bool IsDone()
			{
				if (null == assetBundleCreateRequest)
				{
					return true;
				}

				bool done = true;
				done &= assetBundleCreateRequest.isDone;

				if (done)
				{
					result = assetBundleCreateRequest.assetBundle;
				}

				return done;
			}
		}

		/// <summary>
		/// Byte array load operation.
		/// </summary>
		public class ByteArrayLoadOperation : LoadOperation
		{
			public override void StartCustomLoad(byte[] bytes)
			{
				result = bytes;
			}

			public override bool IsDone()
			{
				return true;
			}
		}

		/// <summary>
		/// JSON load operation.
		/// </summary>
		public class JSONLoadOperation : LoadOperation
		{
			/// <summary>
			/// The text load operation.
			/// </summary>
			public override void StartCustomLoad(byte[] bytes)
			{
				result = Wellezo.Casino.Utility.EncodingUtil.GetString(bytes);
			}
			
			public override bool IsDone()
			{
				return true;
			}
		}

		#endregion
	}
}
