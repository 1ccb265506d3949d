using UnityEngine;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.SocialHub
{
    /// <summary>
    /// Shrinks a label to fit:
    /// after updating from a dictionary, if empty, set label gameObject to inactive. Otherwise, shrink.
    /// </summary>
    public class LabelShrinkToFitText : Behavior, IDictionaryDataBindingUpdater
    {
        #region inspector fields
        [SerializeField] private UILabel messageLabel;
        [SerializeField] private ShrinkLabelType shrinkLabelType;
        #endregion

        private void Awake()
        {
        }

        public void UpdateFromDictionary(CheckableDictionary dictionary)
        {
        }

        private void ShrinkLabel()
        {
        }

        private void ShrinkAnchoredUILabelTextToFit()
        {
        }

        private enum ShrinkLabelType
        {
            NoAnchor = 0,
            OverrideLeftAnchor = 1,
            OverrideRightAnchor = 2
        }
    }
}
