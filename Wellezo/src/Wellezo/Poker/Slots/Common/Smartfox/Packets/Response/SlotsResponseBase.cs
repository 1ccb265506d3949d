/*
 * Gives every slots response packet the same error fields on top of the JSON extension response
 * base. isError is nullable, so a packet on which it was never set reports null rather than false.
 * errorCode and errorMessage default to 0 and null.
 */
using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Poker.Slots.Common.Smartfox.Packets.Response
{
    public abstract class SlotsResponseBase : JsonXtResponseBase, ISmartFoxJsonResponsePacket
    {
        private bool? _isError;
        private int _errorCode;
        private string _errorMessage;

        public SlotsResponseBase()
        {

        }

        [JsonPath("isError")]
        public bool? isError
        {
            get { return _isError; }
            private set { _isError = value; }
        }

        [JsonPath("errorCode")]
        public int errorCode
        {
            get { return _errorCode; }
            private set { _errorCode = value; }
        }

        [JsonPath("errorMessage")]
        public string errorMessage
        {
            get { return _errorMessage; }
            private set { _errorMessage = value; }
        }
    }
}
