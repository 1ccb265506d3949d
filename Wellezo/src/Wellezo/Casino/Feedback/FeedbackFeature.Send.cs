namespace Wellezo.Casino.Feedback
{
    using System.Collections.Generic;
    using Wellezo.Casino.Network;

    public partial class FeedbackFeature
    {
        private const string SendAction = "sendFeedback";

        /// <summary>
        /// Sends the player's rating and chosen feedback option to the web back end; the handlers hear its answer.
        /// </summary>
        public void SendFeedback(int rating, string feedbackId, int popupId, int triggerId, AjaxResponseHandler onSuccess, AjaxResponseHandler onFailure)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "rating", rating }, { "feedbackId", feedbackId }, { "popupId", popupId }, { "triggerId", triggerId }
            };
            new AjaxActionRequest(SendAction, parameters).Send(null, onSuccess, onFailure);
        }
    }
}
