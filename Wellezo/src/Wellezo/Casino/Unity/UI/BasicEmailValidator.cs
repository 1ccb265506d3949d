/*
 * Email validator settings: input fields, indicator objects to show for invalid, mismatched and
 * valid entries, a status label, and a localization key for each status message.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Localization;

namespace Wellezo.Casino.Unity.UI
{
	public class BasicEmailValidator : Behavior
	{
		private const string EmailValidationPattern = "^[^@]+@[^@]+\\.[^@]+$";

		public UIInput[] emailFields;

		public GameObject[] invalidEmailIndicators;

		public GameObject[] nonMatchingEmailIdicators;

		public GameObject[] validIndicators;

		public UILabel statusLabel;

		public string invalidEmailLocalizationKey;

		public string nonMatchingEmailLocalizationKey;

		public string validEmailLocalizationKey;

		public bool isEmailValid { get; private set; }

		private void Start()
		{
		}

		private void OnDestroy()
		{
		}

		private void InputFieldUpdated()
		{
		}

		private void OnInvalidEmail()
		{
		}

		private void OnNonMatchingEmails()
		{
		}

		private void OnValidEmail()
		{
		}

		private void SetStatusLabel(string statusText)
		{
		}

		private void MassSetActive(GameObject[] gameObjects, bool shouldBeActive)
		{
		}
	}
}
