using UnityEngine;

using Wellezo.Casino.StateMachine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Slots.Common.Model;



namespace Wellezo.Poker.Slots.Common.UI.States
{
	public partial class SlotsUIPayingOutState : SlotsUIState
	{
		private const string Name = "SlotsUIPayingOutState";

		public override void OnEnter()
		{
		}
	}
}
