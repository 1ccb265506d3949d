/*
 * Base for calls to the server's Ajax API. The constructor fixes the URL, the action name and the
 * logged-in user's credentials. Send stores the validator and handlers and queues the request
 * through ServerRequest. AssembleParameters packs everything into the "ajax" query parameter as
 * JSON, and HandleRawResponse turns the reply bytes into an AjaxResponse for the success or
 * failure handler; logging defaults fill in any handler left null.
 */
namespace Wellezo.Casino.Network
{
    using Wellezo.Casino.Auth;
    using Wellezo.Casino.Utility;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Wellezo.Core.Util;

    public abstract class AjaxRequest : ServerRequest
    {
        public AjaxRequest(string action)
        {
            // The default path under the active server's base URL; the second constructor takes
            // any other path.
            this.baseUrl = ServerConfig.activeServer.baseUrl + "/poker/pokerkit/api/";
            this.actionName = action;
            this.TakeUserCredentials();
        }

        public AjaxRequest(string action, string ajaxPath)
        {
            this.baseUrl = ServerConfig.activeServer.baseUrl + ajaxPath;
            this.actionName = action;
            this.TakeUserCredentials();
        }

        /// <summary>
        /// A request made for a logged-in user carries that user's access token and signed request.
        /// </summary>
        private void TakeUserCredentials()
        {
            // Credentials are taken at construction, so a request built before login carries none,
            // even if it is sent after.
            User user = CasinoApp.Instance != null ? CasinoApp.Instance.user : null;
            if (user != null)
            {
                this.accessToken = user.accessToken;
                this.signedRequest = user.signedRequest;
            }
        }

        /// <summary>
        /// Listeners a sender keeps on the request beside the handlers it sends it with.
        /// </summary>
        public event AjaxResponseHandler OnDone;
        public event AjaxResponseHandler OnFailed;

        public override void Send(int priority = 0x5dc)
        {
            this.Send(null, null, null, priority);
        }

        public void Send(AjaxResponseDataValidator validator, AjaxResponseHandler onSuccess, AjaxResponseHandler onFailure, int priority = 0x5dc)
        {
            // The three callbacks replace any set by an earlier Send on this object.
            this.validatorCallback = validator;
            this.successCallback = onSuccess;
            this.failureCallback = onFailure;
            base.Send(priority);
        }

        public override bool IsVital()
        {
            return false;
        }

        protected void AddParameter(string key, object value)
        {
            this.requestData[key] = value;
        }

        protected void SetActionOption(string key, object value)
        {
            this.actionOptions[key] = value;
        }

        /// <summary>
        /// Routing: if success is false, the failure handler runs. If success is true but the
        /// validator refuses, the failure handler runs when TryGetValueAs finds a "code"; otherwise
        /// a log line is written and the success handler runs anyway. Any other reply goes to the
        /// success handler.
        /// </summary>
        protected override void HandleRawResponse(bool success, int errorCode, byte[] rawData)
        {
            try
            {
                string jsonStr = EncodingUtil.GetString(rawData);
                AjaxResponse response = new AjaxResponse(jsonStr);
                if (!response.success)
                {
                    this.HandleFailure(response);
                }
                else
                {
                    if (this.validatorCallback != null)
                    {
                        if (!this.validatorCallback(response))
                        {
                            string code;
                            // Example: data {"success": true} that the validator refuses has no
                            // code, so it is logged and still handed to the success handler.
                            if (response.responseData.TryGetValueAs<string>("code", "null", out code))
                            {
                                this.HandleFailure(response);
                                return;
                            }
                            Logger.Log(Logger.DefaultChannel, "Unexpected action: " + this.actionName + " Response= " + response.responseData.ToJson());
                        }
                    }
                    if (this.successCallback != null)
                    {
                        this.successCallback(response);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception lands here, whether from parsing or from a handler called above. A
                // failure reply with code -24 and the raw text as its message is built and passed
                // to the failure handler, so a success handler that throws also triggers the
                // failure handler.
                CheckableDictionary errorData = new CheckableDictionary();
                errorData["success"] = false;
                errorData["code"] = -24;
                errorData["message"] = EncodingUtil.GetString(rawData);
                // AjaxResponse writes the dictionary to JSON and parses it again; because success
                // is false, it fills code and message.
                this.HandleFailure(new AjaxResponse(errorData));
            }
        }

        private void HandleFailure(AjaxResponse response)
        {
            AjaxResponseHandler handler;
            if (this.failureCallback != null)
            {
                handler = this.failureCallback;
            }
            else
            {
                handler = new AjaxResponseHandler(this.DefaultFailureHandler);
            }
            handler(response);
        }

        protected override void AssembleParameters()
        {
            // Runs first, so both handlers are set before any reply arrives.
            this.VerifyCallbacks();
            this.AddQueryParameter("action", this.actionName);
            foreach (KeyValuePair<string, object> pair in this.actionOptions)
            {
                // Options get an "@" prefix; for example, option "count" = 5 becomes "@count": 5.
                this.requestData["@" + pair.Key] = pair.Value;
            }
            if (this.accessToken != null)
            {
                this.requestData["access_token"] = this.accessToken.token;
            }
            if (this.signedRequest != null)
            {
                this.requestData["signed_request"] = this.signedRequest.token;
            }
            // Written after the options, so an option named "action" is overwritten.
            this.requestData["@action"] = this.actionName;
            // A counter shared by every AjaxRequest and incremented before use: the first request
            // sends 1, the next 2.
            this.requestData["reqid"] = ++Wellezo.Casino.Network.AjaxRequest.sRequestCount;
            if (Wellezo.Casino.Session.SessionHelper.instance != null)
            {
                // The session token is added only when SessionHelper has an instance.
                this.requestData["sid"] = Wellezo.Casino.Session.SessionHelper.instance.internalSessionToken;
            }
            // The action also goes out as its own "action" query parameter, added above.
            this.AddQueryParameter("ajax", WEBUTF8.dataToJson(this.requestData));
        }

        private void VerifyCallbacks()
        {
            if (this.successCallback == null)
            {
                this.successCallback = new AjaxResponseHandler(this.DefaultSuccessHandler);
            }
            if (this.failureCallback == null)
            {
                this.failureCallback = new AjaxResponseHandler(this.DefaultFailureHandler);
            }
        }

        private void DefaultSuccessHandler(AjaxResponse response)
        {
            Logger.Log(Logger.DefaultChannel, this.actionName + "\n success= " + response.success);
        }

        private void DefaultFailureHandler(AjaxResponse response)
        {
            // A copy, so the credentials and session token are removed from the log only, not from
            // the request.
            Dictionary<string, object> loggedData = new Dictionary<string, object>(this.requestData);
            loggedData.Remove("access_token");
            loggedData.Remove("signed_request");
            loggedData.Remove("sid");
            string[] messageContents = new string[] { string.Format("Code: {0} {1}", response.code, error403CodeAsMessages(response.code)), Logger.Format(string.Empty, " Message: ", response.message), Logger.Format(string.Empty, " URL: ", this.actionName, "\n", WEBUTF8.dataToJson(loggedData)) };
            Logger.Log(Logger.DefaultChannel, messageContents);
        }

        public const string Channel = "AJAX";
        private static int sRequestCount;

        /// <summary>
        /// The text logged beside a failure code: the name of a 403 (Forbidden) answer.
        /// </summary>
        private static string error403CodeAsMessages(int code)
        {
            // Example: 403 gives "Forbidden"; any other code gives an empty string.
            return (code == (int)WebResponseCode.Forbidden) ? WebResponseCode.Forbidden.ToString() : string.Empty;
        }
        private Wellezo.Casino.Auth.AuthCredential signedRequest;
        private Wellezo.Casino.Auth.AuthCredential accessToken;
        private AjaxResponseDataValidator validatorCallback;
        private AjaxResponseHandler successCallback;
        private AjaxResponseHandler failureCallback;
        public string actionName { get; private set; }
        private Dictionary<string, object> actionOptions = new Dictionary<string, object>();
        private Dictionary<string, object> requestData = new Dictionary<string, object>();
    }
}
