/*
 * Turns the getConversation string response into a Conversation. Element 4 is parsed into a
 * SmartFoxDataObject, and ParseData ignores its string array and builds the Conversation from that
 * object. Conversation reads the otherZ list as longs, the messages list as ConversationMessage
 * objects, and lastMsgId as an int. If the object is null, the Conversation is still created, but
 * its lists stay null and lastMessageId stays 0.
 */
using System;
using System.Collections.Generic;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
    [SmartFoxPacket]
    public class GetConversation : StringXtResponseBase, ISmartFoxStringResponsePacket
    {
        public const string Command = "getConversation";

        public override string commandKey
        {
            get { return Command; }
        }

        [SPath(4)]
        private SmartFoxDataObject data;

        public Conversation conversation;

        protected internal override void ParseData(string[] data)
        {
            this.conversation = new Conversation(this.data);
        }
    }

    public class Conversation
    {
        public List<long> otherZLiveIds
        {
            get;
            private set;
        }
        public List<ConversationMessage> messages
        {
            get;
            private set;
        }
        public int lastMessageId
        {
            get;
            private set;
        }
        public Conversation(SmartFoxDataObject data)
        {
            if (data != null)
            {
                this.ParseOtherZLiveIds(data.Children["otherZ"] as SmartFoxDataList);
                this.ParseMessages(data.Children["messages"] as SmartFoxDataList);
                // Convert.ToInt32 turns a null entry into 0 and throws FormatException for
                // non-numeric text.
                this.lastMessageId = Convert.ToInt32(data.Children["lastMsgId"]);
            }
        }

        private void ParseOtherZLiveIds(SmartFoxDataList dataList)
        {
            // Each list is created anew on every call, so it holds only this packet's entries.
            // Every element's Value goes through Convert.ToInt64.
            this.otherZLiveIds = new List<long>();
            using (SmartFoxDataList.Enumerator enumerator = dataList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SmartFoxDataObject current = enumerator.Current;
                    this.otherZLiveIds.Add(Convert.ToInt64(current.Value));
                }
            }
        }

        private void ParseMessages(SmartFoxDataList dataList)
        {
            // One ConversationMessage per list element, kept in the order the list yields them.
            this.messages = new List<ConversationMessage>();
            using (SmartFoxDataList.Enumerator enumerator = dataList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    SmartFoxDataObject current = enumerator.Current;
                    this.messages.Add(new ConversationMessage(current));
                }
            }
        }
    }
    public class ConversationMessage
    {
        public int messageId;

        public long senderZid;

        public long timestamp;

        public string text;

        public ConversationMessage(SmartFoxDataObject data)
        {
            this.messageId = Convert.ToInt32(data.Children["msgId"]);
            this.senderZid = Convert.ToInt64(data.Children["senderZ"]);
            this.timestamp = Convert.ToInt64(data.Children["timestamp"]);
            // text uses an as cast, so a non-string entry becomes null without throwing, unlike
            // the numeric fields, whose Convert calls throw on bad values.
            this.text = (data.Children["text"] as string);
        }
    }
}
