using UnityEngine;

namespace Wellezo.Casino.Unity.UI.Popups
{
	/// <summary>
	/// The popup's display transitions: the animation named in `animation` plays when a transition is done
	/// (the fade in, the claim button's fade out), from its start when `replay` is set.
	/// </summary>
	public partial class LobbyFtuePopup
	{
		private new string animation;
		private bool replay;

		private void OnDisplayTransitionDone()
		{
			Animation player = base.animation;
			if (player != null && !string.IsNullOrEmpty(this.animation))
			{
				if (this.replay)
				{
					player.Stop(this.animation);
				}
				player.Play(this.animation);
			}
		}
	}
}
