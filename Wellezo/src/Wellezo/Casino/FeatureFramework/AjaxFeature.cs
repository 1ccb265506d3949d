/*
 * Base for features that initialize with one Ajax request. Init asks the subclass for the request
 * and sends it at InitPriority with the subclass's validator and handlers, and Dispose cancels
 * whatever request is held. The subclass's HandleSuccess or HandleFailure must call
 * FinishInitialization for the feature to finish.
 */
using Wellezo.Core.Util;

namespace Wellezo.Casino.FeatureFramework
{
    using Wellezo.Casino.Network;

    public abstract partial class AjaxFeature : Feature
    {
        private AjaxRequest request;

        protected AjaxFeature()
        {
        }

        protected abstract AjaxRequest GetRequest();

        protected abstract bool ValidateResponse(AjaxResponse response);

        protected abstract void HandleSuccess(AjaxResponse response);

        protected abstract void HandleFailure(AjaxResponse response);

        protected override void Init()
        {
            this.request = this.GetRequest();

            // Success passes through HandleSuccessPreLog, which logs first;
            // UpdateFeatureWithRequest sends straight to HandleSuccess without that line.
            this.request.Send(ValidateResponse, this.HandleSuccessPreLog, this.HandleFailure, ServerRequest.InitPriority);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.request != null)
            {
                this.request.Cancel();
                this.request = null;
            }
        }

        /// <summary>
        /// Logs the feature's successful response, then hands it to HandleSuccess.
        /// </summary>
        private void HandleSuccessPreLog(AjaxResponse response)
        {
            Logger.Log(ChannelName, this.name, " received its response");
            this.HandleSuccess(response);
        }

        public void UpdateFeatureWithRequest()
        {
            this.request = this.GetRequest();

            this.request.Send(ValidateResponse, this.HandleSuccess, this.HandleFailure, ServerRequest.InitPriority);
        }
    }
}
