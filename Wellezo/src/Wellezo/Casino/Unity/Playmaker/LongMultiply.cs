/*
 * Multiplies two integers held in FsmString variables. Each is parsed with the ParseBigInteger
 * extension, and the BigInteger product is written back to output as a string, so the result is
 * not limited to the long range.
 */
using System;
using System.Numerics;
using HutongGames.PlayMaker;

namespace Wellezo.Casino.Unity.Playmaker
{
	[ActionCategory(ActionCategory.Math)]
	[Tooltip("Multiplies two long values stored in strings and return a long value")]
	public class LongMultiply : FsmStateAction
	{
		[RequiredField]
		public FsmString long1;

		[RequiredField]
		public FsmString long2;

		[RequiredField]
		public FsmString output;

		public override void Reset()
		{
		}

		public override void OnEnter()
		{
			if (long1 != null && long2 != null && output != null)
			{
				BigInteger bigLong1 = long1.Value.ParseBigInteger();
				BigInteger bigLong2 = long2.Value.ParseBigInteger();
			    output.Value = (bigLong1 * bigLong2).ToString();
			}
		}
	}
}
