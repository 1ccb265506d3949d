/*
 * A PlayMaker action that, on entering its state, parses a string variable as a decimal and writes
 * it back as a currency string built by FormatUtil, with this action's public fields copied into
 * the format options; text that fails to parse yields "NaN" instead.
 */
using UnityEngine;
using System;
using HutongGames.PlayMaker;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;
using Wellezo.Casino;

namespace Wellezo.Casino.Unity.Playmaker
{
	[ActionCategory("StringFormat")]
	[Tooltip("Takes a number and transforms it to a Currency String")]
	public class WellezoFormatNumberStringCurrency : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		public FsmString inputNumberString;
		
		[UIHint(UIHint.Variable)]
		public FsmString outputString;
		public bool useLongCurrency;
		public bool showDollar;
		public int minAbbreviation;
		public int maxWhole;
		public int maxDecimals;
		
		public override void OnEnter()
		{
			string number = inputNumberString.Value;
			decimal longNumber;
			// decimal.TryParse follows the current culture and accepts group separators, so
			// "1,234.50" parses to 1234.50 where a comma groups thousands; null or empty input
			// returns false.
			bool success = decimal.TryParse(number, out longNumber);
			
			if (success)
			{
				FormatUtil.CurrencyOptions options = new FormatUtil.CurrencyOptions();
				
				options.useLongCurrency = useLongCurrency;
				options.showDollar = showDollar;
				options.minAbbreviation = minAbbreviation;
				options.maxWhole = maxWhole;
				options.maxDecimals = maxDecimals;
				
				string newString = FormatUtil.FormatCurrency(longNumber, options);
				
				outputString.Value = newString;
			}
			else
			{
		    	outputString.Value = "NaN";
			}
		}
	}
}
