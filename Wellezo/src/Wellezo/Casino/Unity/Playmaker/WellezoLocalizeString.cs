/*
 * A PlayMaker action that, on entering its state, gets the localized text for a key from
 * LocalizationService and stores it in a string variable, passing along the current values of any
 * replacement token variables.
 */
using UnityEngine;
using Tooltip = HutongGames.PlayMaker.TooltipAttribute;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using ZLocalization = Wellezo.Casino.Localization.LocalizationService;

namespace Wellezo.Casino.Unity.Playmaker
{
	[Tooltip ("Takes a localization token and localizes it using ZLocalize.")]
	[ActionCategory("Localization")]
	public class WellezoLocalizeString : FsmStateAction
	{	
		public FsmString localizationKey;

		[Tooltip("Optional replacement tokens to be inserted into the localized text")]
		public FsmString[] replacementTokens;
		
		[UIHint(UIHint.Variable)]
		public FsmString storeString;

		public override void Reset()
		{

		}
		
		public override void OnEnter()
		{	
			// Token values are read once at entry, in array order; an empty array uses the
			// overload without replacements.
			if (replacementTokens.Length > 0)
			{
				List<string> tokens = new List<string>();

				for (int i = 0; i < replacementTokens.Length; i++)
				{
					tokens.Add(replacementTokens[i].Value);
				}

				storeString.Value = ZLocalization.GetText(localizationKey.Value, tokens.ToArray());
			}
			else
			{
				storeString.Value = ZLocalization.GetText(localizationKey.Value);
			}
		}
	}
}
