/*
 * Base for commands sent to the EP endpoint. Parameters, starting with the command name, collect
 * in a dictionary; AssembleParameters writes each as "&key=json" into the "json" query parameter
 * and adds POST=1. HandleRawResponse turns the reply into an EPResponse, and a nonzero errorCode
 * goes to failure handling, where any subscribed global handler replaces the request's own. A
 * refused validation is only logged, and an exception from parsing or a handler becomes a
 * GenericFailure reply.
 */
namespace Wellezo.Casino.Network
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using LitJson;
    using Wellezo.Casino.Utility;
    using Wellezo.Core.Util;

    public abstract class EPRequest : ServerRequest
    {
        public const string Endpoint = "ep.php";
        public const string PostDataKey = "POST";
        public const string Channel = "EP";

        public EPRequest(string commandName)
        {
            this.baseUrl = ServerConfig.activeServer.baseUrl + "/poker/pokerkit/endpoint/" + "ep.php";
            this.commandName = commandName;
            this.AddBaseParameters();
        }

        private void AddBaseParameters()
        {
            // The command is the first parameter, stored under EPParameter.KeyCommand;
            // AddParameter with the same key replaces it.
            this.AddParameter(EPParameter.KeyCommand, this.commandName);
        }

        public override void Send(int priority = 0x5dc)
        {
            this.Send(null, null, null, priority);
        }

        public void Send(EPResponseDataValidator validator, EPResponseHandler onSuccess, EPResponseHandler onFailure, int priority = 0x5dc)
        {
            this.validatorCallback = validator;
            this.successCallback = onSuccess;
            this.failureCallback = onFailure;
            base.Send(priority);
        }

        protected override void HandleRawResponse(bool success, int errorCode, byte[] rawData)
        {
            try
            {
                string jsonString = EncodingUtil.GetString(rawData);
                EPResponse response = new EPResponse(JsonUtils.ToCheckable(JsonMapper.ToObject(jsonString)));
                // Only error codes that EPResponse accepted are nonzero here; every other reply
                // counts as success.
                if (response.errorCode != 0)
                {
                    this.HandleFailure(response);
                }
                else
                {
                    if (this.validatorCallback != null)
                    {
                        // Unlike in AjaxRequest, a refused validation never becomes a failure: the
                        // reply is logged when the channel is enabled, and the success handler
                        // still runs.
                        if (!this.validatorCallback(response))
                        {
                            string name = response.payload.GetType().Name.ToString();
                            if (Logger.IsChannelEnabled(Logger.DefaultChannel, Logger.Level.LOG))
                            {
                                Logger.Log(Logger.DefaultChannel, "Unexpected response type: ", name, "\nRequestData= \n", JsonUtils.ToUnformattedJson(new CheckableDictionary(this.parameters)), "\nResponseData= \n", response.payload.ToJson());
                                Logger.Log(Logger.DefaultChannel, response.payload.ToJson());
                            }
                        }
                    }
                    if (this.successCallback != null)
                    {
                        this.successCallback(response);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception lands here, whether from parsing or from a handler called above.
                // The command, request parameters and raw reply are logged, and a failure reply
                // with EPErrorCode.GenericFailure is built.
                string message = "Exception occured while parsing response of command: " + this.commandName + "\nRequestData=\n" + JsonUtils.ToUnformattedJson(new CheckableDictionary(this.parameters));
                message = message + "\nResponseData=\n" + new UTF8Encoding().GetString(rawData) + "\n" + exception.ToString();
                Logger.Log(Logger.DefaultChannel, message);
                CheckableDictionary errorData = new CheckableDictionary();
                errorData[EPResponse.ErrorKey] = (int)EPErrorCode.GenericFailure;
                this.HandleFailure(new EPResponse(errorData));
            }
        }

        /// <summary>
        /// A subscribed globalFailureHandler takes over every EP failure. The request's own failure
        /// callback and the default logger then do not run, and the handler's bool result is
        /// ignored.
        /// </summary>
        private void HandleFailure(EPResponse response)
        {
            // The global failure handling in this case is a callback that displays a different message window
            if(Wellezo.Casino.Network.EPRequest.globalFailureHandler != null) 
            {
                // We made sure we're not handling this failure in the base class if there is a global handler set
                Wellezo.Casino.Network.EPRequest.globalFailureHandler(response);
            }
            else
            {
                Wellezo.Casino.Network.EPResponseHandler handler;
                if (this.failureCallback != null)
                {
                    handler = this.failureCallback;
                }
                else
                {
                    handler = new Wellezo.Casino.Network.EPResponseHandler(this.DefaultFailureHandler);
                }
                handler(response);
            }

        }

        protected override void AssembleParameters()
        {
            this.VerifyCallbacks();
            // json receives the URL part of the split form; str3 receives the post part of it, or
            // every parameter otherwise.
            string json = "";
            string str3 = "";

            // Check if we're doing normal post parameters, or post parameters using the 0POST hack
            if ((this.parameters.ContainsKey("0POST") == true) && (this.postParameters != null))
            {
                // Yes - build JSON from the post parameters only. Also build URL parameters from regular parameters
                foreach (KeyValuePair<string, object> current in this.parameters)
                {
                    if ((current.Key != null) && (current.Value != null))
                    {
                        json = json + "&" + current.Key + "=" + WEBUTF8.dataToJson(current.Value);
                    }
                }

                foreach (KeyValuePair<string, object> current in this.postParameters)
                {
                    if ((current.Key != null) && (current.Value != null))
                    {
                        str3 = str3 + "&" + current.Key + "=" + WEBUTF8.dataToJson(current.Value);
                    }
                }
            }
            else
            {
                // No - build JSON from all parameters
                foreach (KeyValuePair<string, object> current in this.parameters)
                {
                    // Each pair with a non-null key and value adds "&key=" followed by the value
                    // as JSON, in dictionary order. Example: {a: 1, b: 2} gives "&a=1&b=2", and a
                    // pair whose value is null is skipped.
                    if ((current.Key != null) && (current.Value != null))
                    {
                        str3 = str3 + "&" + current.Key + "=" + WEBUTF8.dataToJson(current.Value);
                    }
                }
            }

            this.AddQueryParameter("json", json + str3);

            // Set the POST parameter; if we don't the server will throw an error
            this.AddQueryParameter(PostDataKey, "1");
        }

        public override bool IsVital()
        {
            return false;
        }

        protected void AddParameter(string key, object value)
        {
            // Setting a key again overwrites its value.
            this.parameters[key] = value;
        }

        private void VerifyCallbacks()
        {
            if (this.successCallback == null)
            {
                this.successCallback = new Wellezo.Casino.Network.EPResponseHandler(this.DefaultSuccessHandler);
            }
            if (this.failureCallback == null)
            {
                this.failureCallback = new Wellezo.Casino.Network.EPResponseHandler(this.DefaultFailureHandler);
            }
        }

        private void DefaultSuccessHandler(EPResponse response)
        {
            // The default success handler logs the command and the payload as JSON.
            string[] messageContents = new string[] { this.commandName, "\n", response.payload.ToJson() };
            Logger.Log(Logger.DefaultChannel, messageContents);
        }

        private void DefaultFailureHandler(EPResponse response)
        {
            string[] messageContents = new string[] { Logger.Format(this.commandName, "\n", "ErrorCode: ", response.errorCode.ToString()) };
            // The default failure handler logs the command and its code as an error.
            Logger.LogError(Logger.DefaultChannel, messageContents);
        }

        /// <summary>
        /// Static, so one subscription affects every EPRequest in the process.
        /// </summary>
        public static event EPResponseDataValidator globalFailureHandler;

        private EPResponseDataValidator validatorCallback;
        private EPResponseHandler successCallback;
        private EPResponseHandler failureCallback;
        public string commandName { get; private set; }
        private Dictionary<string, object> parameters = new Dictionary<string, object>();
        private Dictionary<string, object> postParameters = null;
    }
}
