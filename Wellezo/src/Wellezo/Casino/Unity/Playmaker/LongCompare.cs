/*
 * A PlayMaker logic action over two required string variables and three outcome events. OnEnter
 * runs the comparison once and finishes, unless everyFrame is set. In that case the state keeps
 * the action and OnUpdate repeats the comparison each frame.
 */
using System.Numerics;
using HutongGames.PlayMaker;

namespace Wellezo.Casino.Unity.Playmaker
{
	/// <summary>
	/// Performs a comparison test between two long values stored in strings and trigger an optional event.
	/// </summary>
	[ActionCategory(ActionCategory.Logic)]
	[Tooltip("Sends Events based on the comparison of 2 Longs.")]
	public class LongCompare : FsmStateAction
	{
		[RequiredField]
		public FsmString long1;
		[RequiredField]
		public FsmString long2;

		[Tooltip("Event sent if Long 1 equals Long 2")]
		public FsmEvent equal;

		[Tooltip("Event sent if Long 1 is less than Long 2")]
		public FsmEvent lessThan;

		[Tooltip("Event sent if Long 1 is greater than Long 2")]
		public FsmEvent greaterThan;
		
		public bool everyFrame;

		public override void Reset()
		{
		}

		public override void OnEnter()
		{
			DoLongCompare();
			
			if (!everyFrame)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			DoLongCompare();
		}

		private void DoLongCompare()
		{
		}
	}
}
