/*
 * A SlotsBehavior that holds one NGUI label and offers two setters. One writes text as given, and
 * the other first resolves localization keys written in double square brackets.
 */

namespace Wellezo.Poker.Slots.Common.UI
{
    /// <summary>
    /// Script for manually updating a label
    /// </summary>
    public class ManualLabelUpdater : SlotsBehavior
    {
        /// <summary>
        /// This public field is serialized, so it is normally assigned in the inspector.
        /// </summary>
        public UILabel label;

        /// <summary>
        /// Unity calls Awake once when the object is loaded, before Start.
        /// </summary>
        public void Awake()
        {
            if (label == null)
            {
                label = GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// Sets the label's test directly; no processing is applied
        /// </summary>
        public void SetLabelText(string text)
        {
            label.text = text;
        }

        /// <summary>
        /// Sets the label's text after evaluating localization keys [[KEY]]
        /// </summary>
        public void SetLocalizedLabelText(string text)
        {
            SetLabelText(System.Text.RegularExpressions.Regex.Replace(text, @"\[\[(.+?)\]\]", match => Wellezo.Casino.Localization.LocalizationService.Get(match.Groups[1].Value)));
        }
    }
}
