using System.Text;

namespace Wellezo.Casino.Platform.SmartFox
{
    /// <summary>
    /// Defines a Smart Fox packet being sent to the server.
    /// </summary>
    public interface ISmartFoxRequestPacket : ISmartFoxPacket
    {
        string messageType
        {
            get;
        }

        int roomId
        {
            get;
            set;
        }

        /// <summary>
        /// Serialization command allows a smart fox request to add xml specific data
        /// to the packet being sent to the server.
        /// </summary>
        void AppendAsXml(StringBuilder builder);

        /// <summary>
        /// The whole message as the server reads it.
        /// </summary>
        string GetTextMessage();
    }
}
