using UnityEngine;

namespace Wellezo.Poker.Slots.Common.UI
{

public class SlotsGameIDLabel : SlotsBehavior
{
	public UILabel label;

	
	public override void Start ()
	{
		base.Start();
	}
	
	/// <summary>
	/// Shows the id of the game being played.
	/// </summary>
	public void Update ()
	{
		if (stateMachine != null)
		{
			label.text = stateMachine.slotMachineModel.gameId;
		}
	}
}
}
