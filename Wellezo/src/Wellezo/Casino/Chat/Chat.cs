/*
 * Base of the chat features. SendMessage runs a message through the subclass's IsMessageValid,
 * then FormatMessage, then TransmitMessage, and drops it silently when validation fails. Incoming
 * traffic goes the other way: a subclass calls BroadcastMessageReceived or
 * BroadcastDealerMessageReceived to raise the two events. The first carries a full
 * MessageReceivedEventArgs and the second a bare dealer text.
 */
namespace Wellezo.Casino.Chat
{
    using Wellezo.Casino.FeatureFramework;
    using Wellezo.Casino.Network;

    public abstract class Chat : AjaxFeature
    {
        // Events.
        public delegate void MessageReceivedHandler(MessageReceivedEventArgs eventArgs);

        public event MessageReceivedHandler messageReceived;

        public delegate void DealerMessageReceivedHandler(string message);

        public event DealerMessageReceivedHandler dealerMessageReceived;

        protected Chat()
        {
        }

        /// <summary>
        ///     Check to see if the chat message is valid.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected abstract bool IsMessageValid(ChatMessage message);

        /// <summary>
        ///     Format the chat messge for delivery.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        protected abstract ChatMessage FormatMessage(ChatMessage message);

        /// <summary>
        ///     Send a message.
        /// </summary>
        /// <param name="message"></param>
        public void SendMessage(ChatMessage message)
        {
            if (this.IsMessageValid(message))
            {
                // TransmitMessage receives what FormatMessage returns, not the caller's message.
                this.TransmitMessage(this.FormatMessage(message));
            }
        }

        protected abstract void TransmitMessage(ChatMessage message);

        protected void BroadcastMessageReceived(MessageReceivedEventArgs eventArgs)
        {
            // An event with no subscribers is null; the check keeps raising it from throwing.
            if (this.messageReceived != null)
            {
                this.messageReceived(eventArgs);
            }
        }

        protected void BroadcastDealerMessageReceived(string message)
        {
            if (this.dealerMessageReceived != null)
            {
                this.dealerMessageReceived(message);
            }
        }
    }
}
