/*
 * Subscribes to the PayLineGenerator required on the same GameObject, so it is told each time a
 * fresh list of pay lines has been built.
 */
namespace Wellezo.Poker.Slots.Common.UI
{
	using Wellezo.Casino.Unity;
	using System.Collections.Generic;

	[UnityEngine.RequireComponent(typeof(PayLineGenerator))]
	public class PayLineDisplayEffect : Behavior
	{
		private PayLineGenerator generator;

		private void Start()
		{
			this.generator = this.GetComponent<PayLineGenerator>();
			this.generator.PayLinesInitialized += OnPayLinesInitialized;
		}

		private void OnPayLinesInitialized(List<PayLine> payLines)
		{
			
		}
	}
}
