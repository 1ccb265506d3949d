using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
	public class BackgroundView : View
	{
		private const int Depth = 300;

		// Use this for initialization
		public override void Awake()
		{
		}
	}
}
