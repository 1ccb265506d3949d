/*
 * One feedback choice, filled from a server dictionary by SetFromFeedbackDictionary; its
 * properties are read-only outside the class.
 */
namespace Wellezo.Casino.Feedback
{
    using Wellezo.Core.Util;
    using Wellezo.Casino.Utility;
    using Wellezo.Casino.Network;

    public class FeedbackOption
    {
        #region Datamembers

        /// <summary>
        /// Feedback id from the server call
        /// </summary>
        private const string FeedbackIdKey = "ID";

        /// <summary>
        /// Feedback order from the server call
        /// </summary>
        private const string FeedbackOrderKey = "ORDER_ID";

        /// <summary>
        /// Feedback description from the server call
        /// </summary>
        private const string DescriptionKey = "DESC";

        /// <summary>
        /// Empty until filled; a filled option with no ID also holds an empty string.
        /// </summary>
        private string _feedbackId = "";
        /// <summary>
        /// -1 marks an option that was never filled, because SetFromFeedbackDictionary turns a
        /// missing ORDER_ID into 0, not -1.
        /// </summary>
        private int _feedbackOrder = -1;
        private string _feedbackDescription = "";

        #endregion

        #region Public data accessors

        public string feedbackId
        {
            get
            {
                return _feedbackId;
            }
            private set
            {
                _feedbackId = value;
            }
        }

        // orderId allows for editing feedback options without an app refresh
        public int feedbackOrder
        {
            get
            {
                return _feedbackOrder;
            }
            private set
            {
                _feedbackOrder = value;
            }
        }

        public string feedbackDescription
        {
            get
            {
                return _feedbackDescription;
            }
            private set
            {
                _feedbackDescription = value;
            }
        }
        #endregion

        public FeedbackOption()
        {

        }

        #region Public Methods
        /// <summary>
        /// Every call overwrites all three fields, so calling it again with another dictionary
        /// replaces the whole option. Missing keys give empty strings and order 0. Example: {"ID":
        /// "7", "DESC": "Slow"} gives id "7", order 0 and description "Slow".
        /// </summary>
        public void SetFromFeedbackDictionary(CheckableDictionary dictionary)
        {
            CheckableDictionary option = dictionary;

            feedbackId = option.GetChecked<string>(FeedbackIdKey, string.Empty);

            feedbackOrder = option.GetChecked<int>(FeedbackOrderKey, 0);

            feedbackDescription = option.GetChecked<string>(DescriptionKey, string.Empty);
        }

        #endregion
    }
}
