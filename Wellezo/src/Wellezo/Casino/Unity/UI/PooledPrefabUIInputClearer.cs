/*
 * On the OnRetrievedFromPool message, empties the linked input field if it holds text, first
 * submitting that text to the field's submit target when shouldSubmit is set, so a reused object
 * starts blank.
 */
using UnityEngine;

namespace Wellezo.Casino.Unity.UI
{
    public class PooledPrefabUIInputClearer : Behavior
    {
        [SerializeField]
        private bool shouldSubmit;

        [SerializeField]
        private UIInput uiInput;

        private void OnRetrievedFromPool()
        {
            if (uiInput != null && !string.IsNullOrEmpty(uiInput.text))
            {
                if(shouldSubmit)
                {
                    uiInput.SubmitTo.GenerateOnSubmit(uiInput, uiInput.text);
                }

                uiInput.text = string.Empty;
            }
        }
    }
}
