/*
 * Base for all string responses. The [SPath] fields take the message type from element 1 and the
 * command from element 2, and both stay empty strings until parsed. ParseData is a do-nothing hook
 * that subclasses override to read further elements.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class StringResponseBase : ISmartFoxPacket
    {
        public abstract string actionKey
        {
            get;
        }

        public abstract string action
        {
            get;
            set;
        }

        public abstract string commandKey
        {
            get;
        }

        [SPath(1)]
        public string messageType = string.Empty;

        [SPath(2)]
        public string command = string.Empty;

        public StringResponseBase()
        {
        }

        /// <summary>
        /// Reads what the [SPath] members don't; data holds the message's '%'-separated fields.
        /// </summary>
        protected internal virtual void ParseData(string[] data)
        {
        }
    }
}
