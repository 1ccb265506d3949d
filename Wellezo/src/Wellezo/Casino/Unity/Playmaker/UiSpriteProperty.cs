using UnityEngine;
using Wellezo.Casino.Unity.UI;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Define a target UISprite and modify its properties.
	/// </summary>
	[ActionCategory("NGUI Actions")]
	[Tooltip("Allows the modification of UISprite")]
	public class UiSpriteProperty : FsmStateAction
	{
		/// <summary>
		/// The sprite.
		/// </summary>
		[Tooltip("Target UISprite")]
		[UIHint(UIHint.Variable)]
		public UISprite targetSprite;
		
		public override void Reset()
		{
		}
		
		public override void OnEnter()
		{
		}
	}
}
