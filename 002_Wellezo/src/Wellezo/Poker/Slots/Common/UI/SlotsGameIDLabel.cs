using UnityEngine;

namespace Wellezo.Poker.Slots.Common.UI
{

public class SlotsGameIDLabel : SlotsBehavior
{
	public UILabel label;

	
	public override void Start ()
	{
	}
	
	public void Update ()
	{
	}
}
}
