/*
 * Holds a private UILabel reference that is set in the inspector through SerializeField.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Casino.Unity.UI
{
	public class LabelIncrementer : Behavior
	{
		[SerializeField]
		private UILabel label;
	}
}
