/*
 * Animation-based loading screen display controller, holding a target Animation and show and hide
 * clip names that are editable in the inspector and have defaults.
 */
using System.Collections;
using Wellezo.Casino.Unity.Audio;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class LoadingScreenAnimatedController : LoadingScreenDisplayController
	{
		[SerializeField]
		private Animation targetAnimation;
		[SerializeField]
		private string showAnimationClipName = "ShowLoadingScreen";
		[SerializeField]
		private string hideAnimationClipName = "FadeOut";

		public void Awake()
		{
		}

		protected override IEnumerator PerformShow()
		{
			yield return null;
		}

		protected override IEnumerator PerformHide()
		{
			yield return null;
		}
	}
}
