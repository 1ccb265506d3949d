/*
 * Fixes the action key to "xtRes" for string extension responses. It backs the abstract action
 * property with a plain field that starts empty and stores any value given, null included.
 */
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    public abstract class StringXtResponseBase : StringResponseBase
    {
        private string actionValue = string.Empty;

        public override string actionKey
        {
            get
            {
                return "xtRes";
            }
        }

        public override string action
        {
            get
            {
                return this.actionValue;
            }
            set
            {
                this.actionValue = value;
            }
        }
    }
}
