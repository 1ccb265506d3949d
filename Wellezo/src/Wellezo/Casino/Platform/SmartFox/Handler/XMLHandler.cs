/*
 * Turns one XML message into a packet: a regex reads the message type and action from its start,
 * the XML is loaded, and the packet is chosen by 'type-action' for system messages or by
 * 'xtRes-command' for extension messages. Every member marked with an XPath is then filled from
 * the document or from the parsed body data object, and an IXmlXtResponse also receives that data
 * object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Wellezo.Casino.Platform.PacketParsing;
using Wellezo.Casino.Platform.SmartFox.Packets;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;

namespace Wellezo.Casino.Platform.SmartFox.Handler
{
	/// <summary>
	/// Reads &lt;msg t='type'&gt;&lt;body action='action' r='room'&gt;…&lt;/body&gt;&lt;/msg&gt; messages. System messages are
	/// found by their type and action; 'xtRes' extension messages carry a data object in the body
	/// text and are found by its command.
	/// </summary>
	class XMLHandler : BaseHandler
	{
		/// <summary>
		/// Xts the response packet action.
		/// </summary>
		private const string XtResponsePacketAction = "xtRes";

		/// <summary>
		/// The format for building a command key string.
		/// </summary>
		private const string CommandFormat = "{0}-{1}";

		/// <summary>
		/// The packet regex.
		/// </summary>
		static Regex PacketRegex;

		/// <summary>
		/// The command regex.
		/// </summary>
		static Regex CommandRegex;

		static XMLHandler()
		{
			// Only the start is matched: t must be the msg element's attribute and action the
			// body's first; "<msg t='sys'><body action='login' r='0'>" gives the key 'sys-login'.
			PacketRegex = new Regex("<msg t=['\"](?<type>[^'\"]*)['\"]>\\s*<body action=['\"](?<action>[^'\"]*)['\"]");
			// Finds the command inside the body's data object text; <var n='commandName'>sit</var>
			// gives 'sit'.
			CommandRegex = new Regex("<var n=['\"]" + JsonResponseBase.COMMAND_KEY + "['\"][^>]*>(?<command>[^<]*)</var>");
		}
		
		public XMLHandler()
		{
			packetCollection = new SmartFoxPacketCollection();
			packetCollection.RegisterPacketInAssembly(Assembly.GetCallingAssembly());
		}

		public override ISmartFoxPacket Process(string rawData)
		{
			Match packetMatch = PacketRegex.Match(rawData);
			if (!packetMatch.Success)
			{
				return null;
			}
			string action = packetMatch.Groups["action"].Value;
			XmlDocument document = new XmlDocument();
			// Throws on malformed XML; nothing here catches it, so it reaches the caller.
			document.LoadXml(rawData);
			SmartFoxDataObject data = null;
			ISmartFoxPacket packet;
			if (action == XtResponsePacketAction)
			{
				string body = document.SelectSingleNode("/msg/body").InnerText;
				data = SmartFoxDataObject.Parse(body) as SmartFoxDataObject;
				// Without a command var the key is 'xtRes-', which falls back to XmlXtResponse
				// unless registered.
				Match commandMatch = CommandRegex.Match(body);
				packet = packetCollection.GetPacketByAction(string.Format(CommandFormat, action, commandMatch.Groups["command"].Value)) ?? new XmlXtResponse();
			}
			else
			{
				string type = packetMatch.Groups["type"].Value;
				// Unregistered system messages still yield a DummyPacket holding their type and
				// action.
				packet = packetCollection.GetPacketByAction(string.Format(CommandFormat, type, action)) ?? new DummyPacket(type, action);
			}
			foreach (KeyValuePair<MemberInfo, object> field in packetCollection.GetPacketFields(packet.GetType()))
			{
				XPathAttribute path = field.Value as XPathAttribute;
				if (path != null)
				{
					this.Fill(document, path.Path, field.Key, packet, data);
				}
			}
			IXmlXtResponse xtResponse = packet as IXmlXtResponse;
			if (xtResponse != null && data != null)
			{
				xtResponse.SetDataObject(data);
			}
			return packet;
		}

		private void Fill(XmlDocument document, string path, MemberInfo member, object packet, SmartFoxDataObject data)
		{
			Type type = SmartFoxParserFactory.GetMemberType(member);
			// A node list member receives every node the path selects.
			if (type == typeof(XmlNodeList))
			{
				SmartFoxParserFactory.SetMemberValue(member, packet, document.SelectNodes(path));
				return;
			}
			// A data object member receives the parsed body instead of a node, whatever its path.
			if (type == typeof(SmartFoxDataObject) && data != null)
			{
				SmartFoxParserFactory.SetMemberValue(member, packet, data);
				return;
			}
			XmlNode node = document.SelectSingleNode(path);
			ISmartFoxParser parser;
			if (node != null && SmartFoxParserFactory.TryGetParserForType(type, out parser))
			{
				// Elements give their InnerText, attributes and text nodes their Value; a path
				// '/msg/body/@r' yields the room attribute's text.
				SmartFoxParserFactory.SetMemberValue(member, packet, parser.Parse(node is XmlElement ? node.InnerText : node.Value));
			}
		}
	}
}
