namespace Wellezo.Casino.Chat
{
    using System.Collections.Generic;

    using Wellezo.Casino.Platform.SmartFox.Packets.Request;

    /// <summary>
    /// A chat message for the QuickChat extension: {"commandName":"sendChat","values":[text, recipient or null]}.
    /// </summary>
    public class SendChat : XtJsonRequestBase
    {
        private const string ValuesKey = "values";

        private readonly string[] values;

        public SendChat(string[] values)
        {
            this.values = values;
        }

        public override string commandKey
        {
            get { return "sendChat"; }
        }

        protected override string extensionName
        {
            get { return "QuickChat"; }
        }

        protected override void PopulateParameters(Dictionary<string, object> parameters)
        {
            parameters[ValuesKey] = this.values;
        }
    }
}
