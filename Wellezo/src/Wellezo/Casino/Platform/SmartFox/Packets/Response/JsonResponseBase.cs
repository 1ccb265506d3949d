/*
 * Base for JSON responses. messageType and action are both bound to key "t", as are TYPE_KEY and
 * ACTION_KEY. COMMAND_KEY is also used by JsonXtResponse and XmlXtResponse.
 */
namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class JsonResponseBase : ISmartFoxPacket
    {
        public abstract string commandKey
        {
            get;
        }

        public abstract string actionKey
        {
            get;
        }

        public const string BODY_KEY = "b";
        
        public const string TYPE_KEY = "t";
        
        public const string ACTION_KEY = "t";
        
        public const string ROOM_KEY = "r";
        
        public const string OPERATION_KEY = "o";
        
        public const string COMMAND_KEY = "commandName";
        
        [JsonPath("t")]
        public string messageType;
        
        [JsonPath("t")]
        public string action;
    }
}
