/*
 * Maps a system XML room list message onto fields, each taken by XPath from an attribute or the n
 * child of /msg/body/rmList/rm. The command is "rmList" under the "sys" action, whereas the string
 * packets give only a command.
 */
using System;
using System.Xml.XPath;
using Wellezo.Casino.Platform.PacketParsing;

namespace Wellezo.Casino.Platform.SmartFox.Packets.Response
{
	[SmartFoxPacket]
	public class RoomList : XmlResponseBase, ISmartFoxXmlResponsePacket
	{
		public const string Command = "rmList";

		public override string commandKey
		{
			get { return Command; }
		}

		public override string actionKey
		{
			get { return "sys"; }
		}

		[XPath("/msg/body/rmList/rm/@id")]
		public int roomId;

		[XPath("/msg/body/rmList/rm/@priv")]
		public bool isPrivate;

		[XPath("/msg/body/rmList/rm/@temp")]
		public bool isTemporary;

		[XPath("/msg/body/rmList/rm/@game")]
		public bool isGameRoom;

		[XPath("/msg/body/rmList/rm/@ucnt")]
		public int usersInRoom;

		[XPath("/msg/body/rmList/rm/@scnt")]
		public int spectatorsInRoom;

		[XPath("/msg/body/rmList/rm/@maxu")]
		public int maximumUsersInRoom;

		/// <summary>
		/// maximumSpectatorsInRoom and isLobby are the only nullable fields here, so they alone can
		/// hold no value.
		/// </summary>
		[XPath("/msg/body/rmList/rm/@maxs")]
		public int? maximumSpectatorsInRoom;

		[XPath("/msg/body/rmList/rm/@lmb")]
		public bool? isLobby;

		[XPath("/msg/body/rmList/rm/n")]
		public String roomName;
	}
}
