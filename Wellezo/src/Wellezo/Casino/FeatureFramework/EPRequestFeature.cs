/*
 * Counterpart of AjaxFeature for EP endpoint requests. Init sends the subclass's request at
 * InitPriority, with success going straight to HandleSuccess and no log line, and Dispose cancels
 * the held request. Subclass handlers must call FinishInitialization for the feature to finish.
 */
using Wellezo.Core.Util;

namespace Wellezo.Casino.FeatureFramework
{
    using Wellezo.Casino.Network;

    public abstract class EPRequestFeature : Feature
    {
        private EPRequest request;

        protected EPRequestFeature()
        {
        }

        protected abstract EPRequest GetRequest();

        protected abstract bool ValidateResponse(EPResponse response);

        protected abstract void HandleSuccess(EPResponse response);

        protected abstract void HandleFailure(EPResponse response);

        protected override void Init()
        {
            this.request = this.GetRequest();

            this.request.Send(this.ValidateResponse, this.HandleSuccess, this.HandleFailure, ServerRequest.InitPriority);
        }

        protected override void Dispose(bool disposing)
        {
            if (this.request != null)
            {
                this.request.Cancel();
                this.request = null;
            }
        }
    }
}
