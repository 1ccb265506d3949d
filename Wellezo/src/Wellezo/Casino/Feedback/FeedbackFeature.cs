/*
 * Loads the feedback choices with the getFeedbackOptions action when initialized. A reply counts
 * only if it holds "FeedbackOptions", whose raw list is then kept for readers of
 * feedBackOptionList.
 */
namespace Wellezo.Casino.Feedback
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    [CasinoFeature(Name, (uint) Variant.Felt)]
    public partial class FeedbackFeature : AjaxFeature
    {
        #region Data Members
        public const string Name = "FeedbackFeature";

        /// <summary>
        /// Top most key there is received form the server call.
        /// </summary>
        public const string ResultsKey = "FeedbackOptions";

        private const string Action = "getFeedbackOptions";

        /// <summary>
        /// Null until a successful reply, and still null afterwards if GetChecked finds no list.
        /// </summary>
        CheckableList feedbackOptionList_ = null;
        #endregion

        #region Public Data accessors
        public CheckableList feedBackOptionList
        {
            get
            {
                return feedbackOptionList_;
            }
            private set
            {
                feedbackOptionList_ = value;
            }
        }
        #endregion
        #region Constructor
        public FeedbackFeature()
        {

        }
        #endregion

        #region Overriding Methods
        protected override void Init()
        {
            // UpdateFeatureWithRequest is used, so the base Init's log line is skipped.
            this.UpdateFeatureWithRequest();
        }

        protected override AjaxRequest GetRequest()
        {
            return new AjaxActionRequest(Action);
        }

        protected override bool ValidateResponse(AjaxResponse response)
        {
            return response.responseData.ContainsKey(ResultsKey);
        }

        protected override void HandleFailure(AjaxResponse response)
        {
            // Reports failure, after which Feature disposes this instance.
            this.FinishInitialization(false);
        }

        protected override void HandleSuccess(AjaxResponse response)
        {
            feedBackOptionList = response.responseData.GetChecked<CheckableList>(ResultsKey, null);

            // Success is reported even when the list came back null.
            this.FinishInitialization(true);
        }

        #endregion
    }
}
