using UnityEngine;
using Wellezo.Casino.Unity.Assets;

namespace Wellezo.Casino.Unity.Assets
{
	/// <summary>
	/// The progress of a downloaded asset.
	/// </summary>
	public enum LoadProgress
	{
		UNLOADED = 0,
		DOWNLOADING = 1,
		FAILED = 2,
		FINISHED = 3
	};
}
